-- Seed of the stand-in for the business server's Oracle database: the organization and user that
-- DataFile.dat names, and one row or more for every list the program reads.
insert into t_organization (id, name, alias, type, address, contact, phone, status, create_user, create_date, modify_user, modify_date) values
    (1, '深圳分拣中心', 'SZ', 3, '深圳市宝安区航城大道1号', '李明', '0755-88880001', 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00'),
    (2, '郑州分拣中心', 'ZZ', 3, '郑州市航空港区', '王强', '0371-66660001', 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00'),
    (3, '总部', 'HQ', 1, '深圳市南山区', '赵敏', '0755-88880000', 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00');
insert into t_user (id, account, password, name, organization_id, create_date) values
    (1, 'admin', 'admin123', '管理员', 1, '2025-01-01 08:00:00'),
    (2, 'zhangsan', 'zs123456', '张三', 1, '2025-01-02 08:00:00');
insert into t_role (id, name, description, permission, status, create_user, create_date) values
    (1, '管理员', '全部权限', 'W_Syncretism,W_Subcontract,W_PickingList,W_OutOrder,W_SkuUnlock,W_SignInOrder,W_ClientManage,W_Organization,W_User,W_Role,W_SystemTool,W_SystemSetting,W_ReportContent,W_ReportSettings,W_ReportDictionarySetting', 1, 'admin', '2025-01-01 08:00:00'),
    (2, '操作员', '合包与分包', 'W_Syncretism,W_Subcontract', 1, 'admin', '2025-01-01 08:00:00'),
    (3, '停用角色', '已停用', '', 0, 'admin', '2025-01-01 08:00:00');
insert into t_service_provider (id, name, address, contact, phone, account, status, memo) values
    (1, '郑州速递', '郑州市航空港区', '刘洋', '0371-66661234', 'zzsd001', 1, null),
    (2, '深圳物流', '深圳市宝安区', '陈晨', '0755-88885678', 'szwl001', 1, null);
insert into t_service_type (id, name, status, api_code, service_provider_id, create_user, create_date, modify_date) values
    (1, '郑州空运', 1, 'ZZ-AIR', 1, 'admin', '2025-01-01 08:00:00', '2025-01-01 08:00:00'),
    (2, '郑州陆运', 1, 'ZZ-LAND', 1, 'admin', '2025-01-01 08:00:00', '2025-01-01 08:00:00'),
    (3, '深圳海运', 1, 'SZ-SEA', 2, 'admin', '2025-01-01 08:00:00', '2025-01-01 08:00:00');
insert into t_provider_api (id, name, service_provider_id, api_code, status) values
    (1, '郑州速递', 1, 'ZZSD', 1), (2, '深圳物流', 2, 'SZWL', 1), (3, '旧接口', 1, 'OLD', 0);
insert into t_sorting_rule (id, name, description, rule, status, create_user, create_date, modify_user, modify_date) values
    (1, '美国分拣', '美国邮编分拣', '^9\d{4}$', 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00');
insert into t_price (id, name, type, unit_price, customs_fee, fuel_fee, discount, status, create_user, create_date, modify_user, modify_date) values
    (1, '标准价', 1, 35, 5, 2, 0.9, 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00'),
    (2, '供应商成本', 2, 20, 3, 1, 1, 1, 'admin', '2025-01-01 08:00:00', 'admin', '2025-01-01 08:00:00');
insert into t_express_model (id, code, name, service_type_id, tracking_network, sorting_id, price_list_id, multiple_pieces, volumetric_method,
    volumetric_ratio, volumetric_type, volumetric_rule, volumetric_validated, published, position, status, create_user, create_date, express_model_group) values
    (1, 'ZZ-MIREDOR', '郑州MIREDOR专线', 1, 'YunExpress', 1, 1, 1, 6000, 1, 1, null, 1, 1, 1, 1, 'admin', '2025-01-01 08:00:00', '欧美专线'),
    (2, 'ZZ-STANDARD', '郑州标准专线', 1, 'USPS', 1, 1, 0, 5000, 0.5, 0, null, 0, 1, 2, 1, 'admin', '2025-01-01 08:00:00', '欧美专线'),
    (3, 'ZZ-NOPRICE', '郑州未定价专线', 2, null, null, null, 0, 5000, 1, 0, null, 0, 0, 3, 1, 'admin', '2025-01-01 08:00:00', null);
insert into t_charge (id, type, name, amount) values (1, '燃油附加费', '燃油', 2), (2, '偏远附加费', '偏远', 15), (3, '燃油附加费', '燃油旺季', 3);
insert into t_currency (name, exchange_rate) values ('CNY', 1), ('USD', 7.1), ('EUR', 7.8);
insert into t_config (key, value) values
    ('JOB.ORDER.SYNC', '0 */5 * * * ?'), ('JOB.TRACKING.PULL', '0 0 * * * ?'), ('JOB.BILL.GENERATE', '0 0 2 1 * ?'),
    ('JOB.LOG.CLEAN', '0 0 3 * * ?'), ('currency.local', 'CNY'), ('transfernum.rule', '^ZZ(\d+)CN$
^\d{6,}$');
insert into t_client (id, name, pay_account, create_date, manager_name, email, mobile_phone, source, type, feature, credit_status, credit_limit,
    paydays, create_user, status) values
    (1, '深圳贸易有限公司', 'PAY001', '2025-01-01 08:00:00', '张三', 'trade@example.com', '13800000001', 'SYSTEM', 1, null, 1, 10000, 30, 'admin', 2),
    (2, '欠费电商', 'PAY002', '2025-01-01 08:00:00', '张三', 'shop@example.com', '13800000002', 'SYSTEM', 1, null, 1, 50, 30, 'admin', 2),
    (3, '测试客户', 'PAY003', '2025-01-01 08:00:00', '张三', 'test@example.com', '13800000003', 'SYSTEM', 1, 'test', 1, 0, 30, 'admin', 2);
insert into t_des (id, name, postcode_expression, phone_expression, code, alias, status) values
    (1, '美国', '^\d{5}(-\d{4})?$', '^\d{10}$', 'US', 'USA', 1), (2, '英国', '^[A-Z0-9 ]{5,8}$', '^\d{11}$', 'GB', 'UK', 1),
    (3, '德国', '^\d{5}$', '^\d{10,11}$', 'DE', 'GER', 1);
insert into t_tracking_config (id, code, name, alias, tracking_status, create_date) values
    (1, 'PICKUP', '已揽收', 'Picked up', 21, '2025-01-01 08:00:00'), (2, 'TRANSIT', '运输中', 'In transit', 30, '2025-01-02 08:00:00'),
    (3, 'DELIVERED', '已签收', 'Delivered', 40, '2025-01-03 08:00:00');
insert into t_tracking_network (id, name) values (1, 'YunExpress'), (2, 'USPS'), (3, 'Royal Mail');
insert into t_order_check (id, type, waybill_num, create_date) values (1, '重量异常', 'ZZ100001CN', '2025-01-05 08:00:00'),
    (2, '尺寸异常', 'ZZ100004CN', '2025-01-05 08:00:00'), (3, '重量异常', 'ZZ100006CN', '2025-01-05 08:00:00');
-- Orders already made from pre-orders (pre-orders 2, 9 and 10 have none yet).
insert into t_order (id, client_id, des, service_type_id, express_model_code, waybill_num, transfer_num, pieces, length, width, height,
    scale_weight, volumetric_weight, weight, total_amount, oper_memo, create_date) values
    (1, 1, '美国', 1, 'ZZ-MIREDOR', 'ZZ100001CN', '100001', 1, 30, 20, 10, 1.2, 1, 1.2, 44.1, null, '2025-01-05 09:00:00'),
    (3, 1, '英国', 1, 'ZZ-MIREDOR', 'ZZ100003CN', '100003', 1, 30, 20, 10, 0.8, 1, 1, 37.8, null, '2025-01-05 09:10:00'),
    (4, 1, '美国', 1, 'ZZ-MIREDOR', 'ZZ100004CN', '100004', 2, 40, 30, 20, 3.5, 4, 4, 132.3, null, '2025-01-05 09:20:00'),
    (5, 2, '德国', 1, 'ZZ-MIREDOR', 'ZZ100005CN', '100005', 1, 30, 20, 10, 2, 1, 2, 69.3, null, '2025-01-05 09:30:00'),
    (6, 1, '美国', 2, 'ZZ-MIREDOR', 'ZZ100006CN', '100006', 1, 30, 20, 10, 1.5, 1, 1.5, 53.55, null, '2025-01-05 09:40:00'),
    (7, 1, '美国', 1, 'ZZ-MIREDOR', 'ZZ100007CN', '100007', 1, 30, 20, 10, 1.1, 1, 1.1, 40.95, null, '2025-01-05 09:50:00'),
    (8, 1, '英国', 1, 'ZZ-MIREDOR', 'ZZ100008CN', '100008', 1, 30, 20, 10, 0.9, 1, 1, 37.8, null, '2025-01-05 10:00:00');
insert into t_order_pre (id, order_id, client_id, express_model_code, cargo_type, service_type_id, weight, des, pieces, waybill_num,
    transfer_num, refer_num, source, memo) values
    (1, 1, 1, 'ZZ-MIREDOR', 'P', 1, 1.2, '美国', 1, 'ZZ100001CN', '100001', 'REF001', 'CLIENT', null),
    (2, null, 1, 'ZZ-MIREDOR', 'P', 1, 1.0, '美国', 1, 'ZZ100002CN', '100002', 'REF002', 'CLIENT', null),
    (3, 3, 1, 'ZZ-MIREDOR', 'P', 1, 0.8, '英国', 1, 'ZZ100003CN', '100003', 'REF003', 'CLIENT', null),
    (4, 4, 1, 'ZZ-MIREDOR', 'P', 1, 3.5, '美国', 2, 'ZZ100004CN', '100004', 'REF004', 'CLIENT', '两件'),
    (5, 5, 2, 'ZZ-MIREDOR', 'P', 1, 2.0, '德国', 1, 'ZZ100005CN', '100005', 'REF005', 'CLIENT', null),
    (6, 6, 1, 'ZZ-MIREDOR', 'P', 2, 1.5, '美国', 1, 'ZZ100006CN', '100006', 'REF006', 'CLIENT', null),
    (7, 7, 1, 'ZZ-MIREDOR', 'P', 1, 1.1, '美国', 1, 'ZZ100007CN', '100007', 'REF007', 'CLIENT', null),
    (8, 8, 1, 'ZZ-MIREDOR', 'P', 1, 0.9, '英国', 1, 'ZZ100008CN', '100008', 'REF008', 'CLIENT', null),
    (9, null, 1, 'ZZ-STANDARD', 'P', 1, 1.0, '美国', 1, 'ZZ100009CN', null, 'REF009', 'CLIENT', null),
    (10, null, 1, 'ZZ-NOPRICE', 'P', 2, 1.0, '德国', 1, 'ZZ100010CN', '100010', 'REF010', 'CLIENT', null);
insert into t_order_intercept (id, source, reason, description, status, waybill_num, create_user, create_date) values
    (1, 'CLIENT', '客户要求拦截', '收件人地址错误', 1, 'ZZ100003CN', 'admin', '2025-01-05 11:00:00');
insert into t_client_bill (id, bill_num, status, bill_date, client_id) values (1, 'BILL202501001', 1, '2025-01-31 00:00:00', 1);
insert into t_client_bill_item (bill_id, waybill_num) values (1, 'ZZ100001CN');
insert into t_main_waybill (id, mwb_num, out_date, out_site, service_type_id, service_provider_id, status, memo, create_user, create_date) values
    (1, 'MWB20250106001', '2025-01-06', '深圳分拣中心', 1, 1, 1, '空运第一批', 'admin', '2025-01-06 08:00:00'),
    (2, 'MWB20250106002', '2025-01-06', '深圳分拣中心', 1, 1, 2, '已出库', 'admin', '2025-01-06 09:00:00'),
    (3, 'MWB20250107001', '2025-01-07', '深圳分拣中心', 1, 1, 1, null, 'admin', '2025-01-07 08:00:00');
insert into t_main_waybill_item (id, mwb_id, waybill_num, transfer_num, package_num, piece, create_date) values
    (1, 1, 'ZZ100007CN', '100007', 'BAG001', 1, '2025-01-06 08:30:00'),
    (2, 2, 'ZZ100008CN', '100008', 'BAG002', 1, '2025-01-06 09:30:00');
