-- Stands in for the business server's Oracle database: the tables and columns the program reads
-- plus what the stand-in server's endpoints keep. Dates are 'yyyy-MM-dd HH:mm:ss' text.
PRAGMA journal_mode = WAL;

create table t_organization (id integer primary key, name text, alias text, type integer, address text, contact text, phone text,
    status integer, memo text, create_user text, create_date text, modify_user text, modify_date text);
create table t_user (id integer primary key, account text unique, password text, name text, organization_id integer, create_date text);
create table t_role (id integer primary key, name text, description text, permission text, status integer,
    create_user text, create_date text, modify_user text, modify_date text);
create table t_service_provider (id integer primary key, name text, address text, contact text, phone text, account text, status integer, memo text);
create table t_service_type (id integer primary key, name text, status integer, memo text, api_code text, service_provider_id integer,
    create_user text, create_date text, modify_user text, modify_date text);
create table t_sorting_rule (id integer primary key, name text, description text, rule text, status integer,
    create_user text, create_date text, modify_user text, modify_date text);
-- type 1 = price list, 2 = supplier cost; unit_price is per kg of charged weight.
create table t_price (id integer primary key, name text, type integer, unit_price numeric, customs_fee numeric, fuel_fee numeric, discount numeric,
    status integer, memo text, create_user text, create_date text, modify_user text, modify_date text);
-- volumetric_method: the divisor of length*width*height; volumetric_type 1: charge the volumetric weight above the scale weight,
-- times volumetric_ratio; volumetric_validated 1: an order needs length, width and height.
create table t_express_model (id integer primary key, code text unique, name text, service_type_id integer, tracking_network text,
    sorting_id integer, price_list_id integer, multiple_pieces integer, volumetric_method integer, volumetric_ratio numeric,
    volumetric_type integer, volumetric_rule text, volumetric_validated integer, support_site text, published integer, position integer,
    status integer, memo text, create_user text, create_date text, modify_user text, modify_date text, express_model_group text);
create table t_charge (id integer primary key, type text, name text, amount numeric);
create table t_currency (name text primary key, exchange_rate numeric);
create table t_config (key text primary key, value text);
create table t_client (id integer primary key, name text, pay_account text, create_date text, manager_name text, email text, mobile_phone text,
    source text, type integer, settlement_mode text, settler_name text, qq text, wechat text, msn text, skype text, telephone text, fax text,
    feature text, credit_status integer, credit_limit numeric, paydays integer, create_user text, modify_user text, modify_date text,
    status integer, memo text, print_pick integer, auth_id integer);
create table t_client_bill (id integer primary key, bill_num text, status integer, bill_date text, client_id integer);
create table t_client_bill_item (bill_id integer, waybill_num text);
create table t_des (id integer primary key, name text, postcode_expression text, phone_expression text, code text, alias text, status integer);
create table t_tracking_config (id integer primary key, code text, name text, alias text, tracking_status integer, create_date text);
create table t_tracking_network (id integer primary key, name text);
create table t_provider_api (id integer primary key, name text, service_provider_id integer, api_code text, status integer);
create table t_order_check (id integer primary key, type text, waybill_num text, create_date text);
create table t_order (id integer primary key, client_id integer, des text, service_type_id integer, express_model_code text, waybill_num text,
    transfer_num text, pieces integer, length integer, width integer, height integer, scale_weight numeric, volumetric_weight numeric,
    weight numeric, total_amount numeric, oper_memo text, create_date text);
create table t_order_pre (id integer primary key, order_id integer, client_id integer, express_model_code text, cargo_type text,
    service_type_id integer, weight numeric, des text, pieces integer, waybill_num text, transfer_num text, refer_num text, source text, memo text);
create table t_order_intercept (id integer primary key, source text, reason text, description text, status integer, waybill_num text,
    create_user text, create_date text, modify_user text, modify_date text);
create table t_order_image (id integer primary key, order_id integer, image text, create_date text);
create table t_order_abnormal (id integer primary key, waybill_num text, order_id integer, reason text, status integer, create_date text);
-- status 1 = open, 2 = completed.
create table t_main_waybill (id integer primary key, mwb_num text unique, out_date text, out_site text, service_type_id integer,
    service_provider_id integer, status integer, memo text, create_user text, create_date text, modify_user text, modify_date text);
create table t_main_waybill_item (id integer primary key, mwb_id integer, waybill_num text, transfer_num text, package_num text, piece integer, create_date text);
