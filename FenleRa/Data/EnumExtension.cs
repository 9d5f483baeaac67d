using System;
using System.Reflection;
using System.Windows.Markup;

namespace FenleRa.Data
{
    /// <summary>
    /// XAML markup extension that turns a TypeEnum category into the option list for a screen.
    /// </summary>
    public class EnumExtension : MarkupExtension
    {
        /// <summary>
        /// 合作报价单状态
        /// 配件分摊方式
        /// 赔偿类型
        /// 机构类型            
        /// 状态，一般用启用，停用
        /// 性别
        /// 开票类型
        /// 客户状态
        /// 客户来源
        /// 客户类型
        /// 计费方式
        /// 体积类型
        /// 体积公布方法
        ///  用户状态
        ///  价格方案
        ///  可以查询那些时间类型
        ///  订单状态
        ///  订单总状态
        ///  支付方式
        ///  系统状态标志位
        ///  来自api：provider表
        ///  启用，停用
        ///  龙猫类型
        ///  应收单，应付单，预收单，预付单
        ///  运单条码标志，ECM，FBA
        ///  支出类型
        ///  收款总状态
        ///  收款分状态
        ///  账单表状态
        ///  账单生成方式
        ///  账单类型
        ///  订单跟踪来源
        ///  订单收集状态
        ///  获取结果
        ///  收取状态
        ///  发送状态 订单编辑字段,订单查询字段
        ///  交易类型，购买续费
        ///  运单来源：订单导入，订单录入，代抢，总订单创建子订单录入
        ///  订单取消状态
        /// </summary>
        public enum TypeEnum
        {
            /// <summary>
            /// Each member's name must match a property on EnumProvider; order and numeric values
            /// are not used by ProvideValue.
            /// </summary>
            CooperationState,
            ApportionType,
            CompesationType,
            OrganizationType,
            Status,
            Gender,
            InvoiceType,
            ClientStatus,
            ClientSource,
            ClientType,
            BillingMode,
            VolumetricType,
            VolumetricMethod,
            UserStatus,
            PriceType,
            DateType,
            OrderStatus,
            TotalOrderStatus,
            PaymentMethod,
            InputType,
            TrackStatus,
            LabelType,
            GoodsType,
            InputDataType,
            PaymentType,
            PaymentStatus,
            BillStatus,
            MatchingMethod,
            BillType,
            TrackingSource,
            OrderCollectionStatus,
            ReceiveResult,
            ReceiveStatus,
            SendStatus,
            OrderEditField,
            OrderQueryField,
            BusinessRecord,
            Source,
            OrderCancelStatus,
            PickUpStatus,
            PayMethod,
            RefundState,
            OrderReturnStatus,
            QuestionType,
            OrderCheckStatus,
            IsQuestion,
            Chargeback,
            
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public TypeEnum? Type { get; set; }

        /// <summary>
        /// 是否包含请选择
        /// </summary>
        public bool Optional { get; set; } = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumExtension"/> class.
        /// </summary>
        public EnumExtension()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumExtension"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public EnumExtension(TypeEnum type)
        {
            // Lets XAML pass the category positionally instead of setting Type by name.
            this.Type = type;
        }

        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // 判断是否为null
            if (this.Type.HasValue)
            {
                // A new provider is created on every evaluation, so each bound control gets its
                // own instance.
                var item = new EnumProvider();
                item.Optional = this.Optional;
                // The member name of the chosen TypeEnum value is used as a property name on
                // EnumProvider, so renaming either side without the other makes the lookup miss.
                var prop = item.GetType().GetProperty(this.Type.ToString());
                if (prop != null)
                {
                    // The returned list is whatever that property builds; Optional is copied onto
                    // the provider first so the property can include or omit the leading "please
                    // select" entry.
                    return prop.GetValue(item);
                }
            }
            // Returned both when Type is unset and when EnumProvider has no property of that name,
            // so the bound control simply gets no items.
            return null;
        }
    }
}
