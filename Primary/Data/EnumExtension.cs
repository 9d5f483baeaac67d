using System;




using System.Reflection;

using System.Windows.Markup;






namespace Primary.Data

{
    /// <summary>
    /// Markup extension that returns the list of values for the category chosen by Type, taken from
    /// the EnumProvider property with the same name.
    /// </summary>
    public class EnumExtension : MarkupExtension

    {

        /// <summary>

        /// 可选的

        /// </summary>

        public bool Optional { get; set; }



        /// <summary>

        /// 获取枚举类型

        /// </summary>

        public TypeEnum? Type { get; set; }



        /// <summary>
        /// Needed when XAML sets Type and Optional as named properties, with no positional
        /// argument.
        /// </summary>
        public EnumExtension()

        {



        }



        /// <summary>
        /// Lets XAML pass the category as a positional argument instead of naming the Type
        /// property.
        /// </summary>
        public EnumExtension(TypeEnum type)

        {

            Type = type;

        }





        public override object ProvideValue(IServiceProvider serviceProvider)

        {

            // With no Type given, the extension returns null rather than throwing.
            if (Type != null)

            {

                // A new provider is created on every evaluation, so no state is shared between
                // markup usages.
                EnumProvider provider = new EnumProvider();

                // Optional is copied onto the provider before the property is read, so the value
                // returned reflects this extension's setting.
                provider.Optional = Optional;

                // Type.ToString() on the nullable yields the member name, for example
                // "InboundTypes", and GetProperty matches it case-sensitively against public
                // properties of EnumProvider. Renaming a member here or a property there breaks
                // the lookup without any compile error.
                PropertyInfo property = provider.GetType().GetProperty(Type.ToString());

                // When no property has that name, property is null and the markup gets null
                // instead of an exception, so a mismatch shows up only as an empty list.
                return property?.GetValue(provider);

            }

            return null;

        }



        /// <summary>
        /// Each member name doubles as the name of an EnumProvider property; the names, not the
        /// numeric values, are what ProvideValue uses.
        /// </summary>
        public enum TypeEnum

        {

            /// <summary>

            /// 入库类型

            /// </summary>

            InboundTypes,

            /// <summary>

            /// 入库状态

            /// </summary>

            InboundStatus,

            /// <summary>

            /// 出库状态

            /// </summary>

            OutOrderStatus,

            /// <summary>

            ///出仓分拣明细

            /// </summary>

            OrderInSortingStatus,

            /// <summary>

            ///出仓分拣明细

            /// </summary>

            OrderInSortingTypes,

            /// <summary>

            /// 出仓分配单状态

            /// </summary>

            PickingList,

            /// <summary>

            /// SKU单据状态

            /// </summary>

            SKUStatus,



            /// <summary>

            /// 合作状态

            /// </summary>

            CooperationState,



            /// <summary>

            /// 分成方式

            /// </summary>

            ApportionType,



            /// <summary>

            /// 赔付方式

            /// </summary>

            CompesationType,



            /// <summary>

            /// 组织类型

            /// </summary>

            OrganizationType,



            /// <summary>

            /// 操作类型

            /// </summary>

            OperationType,



            /// <summary>

            /// 活动类型

            /// </summary>

            ActivityType,



            /// <summary>

            /// 账号状态

            /// </summary>

            Status,



            /// <summary>

            /// 性别

            /// </summary>

            Gender,



            /// <summary>

            /// 开票类型

            /// </summary>

            InvoiceType,



            /// <summary>

            /// 客户状态

            /// </summary>

            ClientStatus,



            /// <summary>

            /// 收件人账户来源

            /// </summary>

            ClientSource,



            /// <summary>

            /// 客户类型

            /// </summary>

            ClientType,



            /// <summary>

            /// 计费方式

            /// </summary>

            BillingMode,



            /// <summary>

            /// 材积类型

            /// </summary>

            VolumetricType,



            /// <summary>

            /// 材积方式

            /// </summary>

            VolumetricMethod,



            /// <summary>

            /// 账户状态

            /// </summary>

            UserStatus,



            /// <summary>

            /// 价格方式

            /// </summary>

            PriceType,



            /// <summary>

            /// 日期类型

            /// </summary>

            DateType,



            /// <summary>

            /// 订单单据状态

            /// </summary>

            OrderStatus,



            /// <summary>

            /// 订单总任务状态

            /// </summary>

            TotalOrderStatus,



            /// <summary>

            /// 支付方式

            /// </summary>

            PaymentMethod,



            /// <summary>

            /// 输入方式

            /// </summary>

            InputType,



            /// <summary>

            /// 追踪状态

            /// </summary>

            TrackStatus,



            /// <summary>

            /// 标签类型

            /// </summary>

            LabelType,



            /// <summary>

            /// 费用标签类型

            /// </summary>

            CostLableType,



            /// <summary>

            /// 物品类型

            /// </summary>

            GoodsType,



            /// <summary>

            /// 输入数据类型

            /// </summary>

            InputDataType,



            /// <summary>

            /// 账务类型

            /// </summary>

            PaymentType,



            /// <summary>

            /// 账务状态

            /// </summary>

            PaymentStatus,



            /// <summary>

            /// 账单状态

            /// </summary>

            BillStatus,



            /// <summary>

            /// 费用类目

            /// </summary>

            CostCategory,



            /// <summary>

            /// 匹配方式

            /// </summary>

            MatchingMethod,



            /// <summary>

            /// 账单类型

            /// </summary>

            BillType,



            /// <summary>

            /// 跟踪来源

            /// </summary>

            TrackingSource,



            /// <summary>

            /// 订单揽收状态

            /// </summary>

            OrderCollectionStatus,



            /// <summary>

            /// 揽件结果

            /// </summary>

            ReceiveResult,



            /// <summary>

            /// 接单状态

            /// </summary>

            ReceiveStatus,



            /// <summary>

            /// 发件状态

            /// </summary>

            SendStatus,



            /// <summary>

            /// 订单编辑字段搜索类型

            /// </summary>

            OrderEditField,



            /// <summary>

            /// 订单查询字段搜索类型

            /// </summary>

            OrderQueryField,



            /// <summary>

            /// 业务类型

            /// </summary>

            BusinessRecord,

            /// <summary>

            /// 订单来源

            /// </summary>

            Source,



            /// <summary>

            /// 取消订单状态

            /// </summary>

            OrderCancelStatus,



            /// <summary>

            /// 取货状态

            /// </summary>

            PickUpStatus,



            /// <summary>

            /// 揽收取货支付方式

            /// </summary>

            PayMethod,



            /// <summary>

            /// 退款状态

            /// </summary>

            RefundState,



            /// <summary>

            /// 退件状态

            /// </summary>

            OrderReturnStatus,



            /// <summary>

            /// 问题件类型

            /// </summary>

            QuestionType,







            /// <summary>

            /// 订单核实状态

            /// </summary>

            OrderCheckStatus,



            /// <summary>

            /// 是否问题件

            /// </summary>

            IsQuestion,



            /// <summary>

            /// 扣件状态

            /// </summary>

            Chargeback,



            /// <summary>

            /// 托单状态

            /// </summary>

            TostBillStatus

        }



    }

}
