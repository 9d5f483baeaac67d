/*
 * Supplies fixed lists of value-and-label pairs for selection controls, one property per category.
 * Each value is an int or string code, and each label comes from Language.Get called with a
 * resource key. Every getter builds a new list on each read, so labels follow whatever
 * Language.Get returns at that moment, and changes a caller makes to a returned list are not kept.
 * The shared Optional flag, false by default, makes most getters prepend an entry whose Value is
 * null and whose label uses the "Lang.None" key; PaymentMethod, CostCategory and CostLableType
 * ignore it. QuestionType alone reads its entries from the database through DataRequest instead of
 * from a literal array.
 */
using Core.Proxy;
using Primary.Models;
using System.Collections.Generic;
using System.Linq;

namespace Primary.Data
{
  /// <summary>
  /// Holds no state besides Optional. Optional is read again at every property access, so turning
  /// it on or off between two reads changes which lists get the leading empty entry, even on the
  /// same instance.
  /// </summary>
  public class EnumProvider
  {
    /// <summary>
    /// Two int codes, 1 and 2. With Optional set, the list becomes [null, 1, 2], so index 0 no
    /// longer holds code 1.
    /// </summary>
    public List<IntEntry> InboundStatus
    {
      // Runs on every read and caches nothing, so two reads return two separate lists holding
      // separate entry objects.
      get
      {
        // The array literal fixes the display order, and ToList copies it into a List so that the
        // optional entry can be inserted in front.
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.InboundStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.InboundStatus.2")}
        }.ToList();
        // Inserting at index 0 shifts every code down one place. A caller that picks entries by
        // position must allow for the extra row whenever Optional is true.
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Five consecutive codes, 0 through 4. Each key ends in its own code, so the key for code n is
    /// the shared prefix followed by n.
    /// </summary>
    public List<IntEntry> OutOrderStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.OutOrderStatus.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.OutOrderStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.OutOrderStatus.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Status.OutOrderStatus.3")},
          new IntEntry() { Value =4,Name = Language.Get("Lang.Status.OutOrderStatus.4")}
        }.ToList();
        // When Optional is true, the null entry sits before code 0. Null and 0 are distinct Values
        // here, so a caller that treats a missing selection as 0 would confuse "no choice" with
        // the first status.
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Only codes 0 and 1 are listed, so any other stored code has no entry and no label in this
    /// list.
    /// </summary>
    public List<IntEntry> OrderInSortingStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.OrderInSortingStatus.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.OrderInSortingStatus.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 to 3. Their keys sit under the Lang.Enum prefix rather than Lang.Status, although
    /// the pattern of adding the code to the prefix is the same.
    /// </summary>
    public List<IntEntry> PickingList
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.PickingList.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.PickingList.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.PickingList.3")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2. The trailing comma after the last initializer is legal C# and adds no
    /// element.
    /// </summary>
    public List<IntEntry> SKUStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.SKUStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.SKUStatus.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Four upper-case string codes. Whether a lookup matches them depends on the comparison the
    /// caller uses, and an ordinal equality test with "wms" would find no entry.
    /// </summary>
    public List<StringEntry> OrderInSortingTypes
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="WMS",Name= Language.Get("Lang.Enum.OrderInSortingTypes.WMS")},
          new StringEntry() { Value ="TMS",Name = Language.Get("Lang.Enum.OrderInSortingTypes.TMS")},
          new StringEntry() { Value ="PDD",Name= Language.Get("Lang.Enum.OrderInSortingTypes.PDD")},
          new StringEntry() { Value ="CSS",Name = Language.Get("Lang.Enum.OrderInSortingTypes.CSS")},
        }.ToList();
        // For string lists the none entry also carries a null Value rather than an empty string,
        // so callers must test for null, not for an empty code.
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Lower-case string codes, return and cancel, whose keys end in capitalised suffixes. The
    /// Value and the key suffix therefore differ in case and cannot be derived from each other by
    /// plain concatenation.
    /// </summary>
    public List<StringEntry> InboundTypes
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="return",Name= Language.Get("Lang.Enum.InboundTypes.Return")},
          new StringEntry() { Value ="cancel",Name = Language.Get("Lang.Enum.InboundTypes.Cancel")},
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Lists code 1 before code 0, so the display order is not ascending by code. Sorting the
    /// result by Value would move the code-0 entry to the front.
    /// </summary>
    public List<IntEntry> CooperationState
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.CooperationState.1")},
          new IntEntry() { Value =0,Name = Language.Get("Lang.Enum.CooperationState.0")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Same codes and order as CooperationState, 1 then 0, but the labels come from
    /// Lang.Enum.AutoPay keys rather than keys named after this property.
    /// </summary>
    public List<IntEntry> Chargeback
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.AutoPay.1")},
          new IntEntry() { Value =0,Name = Language.Get("Lang.Enum.AutoPay.0")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Shared switch that most getters read at each access. It defaults to false, so lists have no
    /// empty entry until a caller sets it, and the setting stays on the instance for every later
    /// read. Set it before reading the list that should carry the empty entry.
    /// </summary>
    public bool Optional { get; set; } = false;

    /// <summary>
    /// Fourteen string codes. The first four share their Values with OperationType, and several
    /// codes extend IN or OUT with an underscore suffix, e.g. IN_ABNORMAL and OUT_INTERCEPT.
    /// </summary>
    public List<StringEntry> ActivityType
    {
      get
      {
        // Each key is the Lang.Enum.ActivityType prefix followed by the exact Value, so any code
        // added here needs a resource key with the same spelling, including its underscores.
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="BACK",Name= Language.Get("Lang.Enum.ActivityType.BACK")},
          new StringEntry() { Value ="REORDER",Name = Language.Get("Lang.Enum.ActivityType.REORDER")},
          new StringEntry() { Value ="DISTORY",Name= Language.Get("Lang.Enum.ActivityType.DISTORY")},
          new StringEntry() { Value ="TEMPORARY",Name = Language.Get("Lang.Enum.ActivityType.TEMPORARY")},
          new StringEntry() { Value ="IN",Name= Language.Get("Lang.Enum.ActivityType.IN")},
          new StringEntry() { Value ="IN_NOTEXISTS",Name = Language.Get("Lang.Enum.ActivityType.IN_NOTEXISTS")},
          new StringEntry() { Value ="IN_OVERSIZED",Name= Language.Get("Lang.Enum.ActivityType.IN_OVERSIZED")},
          new StringEntry() { Value ="IN_MODEISTOP",Name = Language.Get("Lang.Enum.ActivityType.IN_MODEISTOP")},
          new StringEntry() { Value ="IN_ABNORMAL",Name= Language.Get("Lang.Enum.ActivityType.IN_ABNORMAL")},
          new StringEntry() { Value ="SENDOUT",Name = Language.Get("Lang.Enum.ActivityType.SENDOUT")},
          new StringEntry() { Value ="SENDIN",Name= Language.Get("Lang.Enum.ActivityType.SENDIN")},
          new StringEntry() { Value ="OUT",Name = Language.Get("Lang.Enum.ActivityType.OUT")},
          new StringEntry() { Value ="OUT_INTERCEPT",Name= Language.Get("Lang.Enum.ActivityType.OUT_INTERCEPT")},
          new StringEntry() { Value ="OUT_ARREARS",Name = Language.Get("Lang.Enum.ActivityType.OUT_ARREARS")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Reuses the first four ActivityType codes (BACK, REORDER, DISTORY and TEMPORARY) but takes
    /// labels from keys whose suffixes differ from the Values. The same code can therefore show
    /// different text in the two lists.
    /// </summary>
    public List<StringEntry> OperationType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="BACK",Name= Language.Get("Lang.Enum.OperationType.return")},
          new StringEntry() { Value ="REORDER",Name = Language.Get("Lang.Enum.OperationType.ChangeOrder")},
          new StringEntry() { Value ="DISTORY",Name= Language.Get("Lang.Enum.OperationType.Destruction")},
          new StringEntry() { Value ="TEMPORARY",Name = Language.Get("Lang.Enum.OperationType.TemporaryStorage")},
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Four lower-case string codes, and the key suffix equals the Value for every entry.
    /// </summary>
    public List<StringEntry> ApportionType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="order",Name= Language.Get("Lang.Enum.ApportionType.order")},
          new StringEntry() { Value ="pieces",Name = Language.Get("Lang.Enum.ApportionType.pieces")},
          new StringEntry() { Value ="weight",Name= Language.Get("Lang.Enum.ApportionType.weight")},
          new StringEntry() { Value ="amount",Name = Language.Get("Lang.Enum.ApportionType.amount")},
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Ten string Values written as literal non-ASCII text, each with a hyphen between two parts.
    /// They are stored and compared as they are, so any code that matches them must use identical
    /// characters. The first three entries use keys under Lang.Enum.Compesation and the other seven
    /// use keys under Lang.Enum.Indemnity.
    /// </summary>
    public List<StringEntry> CompesationType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="退款-其他",Name= Language.Get("Lang.Enum.Compesation.Other")},
          new StringEntry() { Value ="退款-主营",Name = Language.Get("Lang.Enum.Compesation.Main")},
          new StringEntry() { Value ="退款-非主营",Name= Language.Get("Lang.Enum.Compesation.NonMain")},
          new StringEntry() { Value ="赔款-丢件",Name = Language.Get("Lang.Enum.Indemnity.Lost")},
          new StringEntry() { Value ="赔款-破损",Name= Language.Get("Lang.Enum.Indemnity.Damaged")},
          new StringEntry() { Value ="赔款-延误",Name = Language.Get("Lang.Enum.Indemnity.Delay")},
          new StringEntry() { Value ="赔款-退运",Name= Language.Get("Lang.Enum.Indemnity.ReturnShipping")},
          new StringEntry() { Value ="赔款-其他",Name = Language.Get("Lang.Enum.Indemnity.Other")},
          new StringEntry() { Value ="赔款-仓库操作失误",Name= Language.Get("Lang.Enum.Indemnity.WarehouseOperationError")},
          new StringEntry() { Value ="赔款-1103",Name = Language.Get("Lang.Enum.Indemnity.1103")},
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 to 3 in ascending order, with keys under Lang.Enum.OrganizationType.
    /// </summary>
    public List<IntEntry> OrganizationType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.OrganizationType.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.OrganizationType.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.OrganizationType.3")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Generic 0/1 list built from the Lang.Status.Default keys. PayStatus builds the identical
    /// list, so both show the same labels for the same codes.
    /// </summary>
    public List<IntEntry> Status
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.Default.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.Default.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Two string codes, Record and NoRecord. NoRecord is a real Value, distinct from the null of
    /// the optional entry, so a filter on "no record" and a filter with no selection stay separate.
    /// </summary>
    public List<StringEntry> BusinessRecord
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="Record",Name= Language.Get("Lang.Enum.BusinessRecord.Record")},
          new StringEntry() { Value ="NoRecord",Name= Language.Get("Lang.Enum.BusinessRecord.NoRecord")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Same keys and codes as Status, so changing the Lang.Status.Default resources changes the
    /// labels in both lists.
    /// </summary>
    public List<IntEntry> PayStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.Default.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.Default.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Unlike the other lists, the entries here come from a query that runs on every read. Each
    /// access therefore reaches the database, and the result reflects the rows present at that
    /// moment.
    /// </summary>
    public List<IntEntry> QuestionType
    {
      get
      {
        // The SQL returns the distinct type column of t_order_check as Name and a literal empty
        // string as the value column, and it passes no parameters. How those columns bind to
        // IntEntry is left to DataRequest.QueryList. The query has no ORDER BY, so rows come back
        // in whatever order the database gives them.
        var list = DataRequest.QueryList<IntEntry>("select distinct(o.type) Name,'' value from t_order_check o", null).ToList();
        // The none entry is added after the query. It is first even when the query returns no
        // rows, and in that case the result is a one-element list.
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 0 and 1, with keys under Lang.Status.OrderCheck.
    /// </summary>
    public List<IntEntry> OrderCheckStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.OrderCheck.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.OrderCheck.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// A 0/1 flag list. With Optional on, a caller gets three choices (null, 0 and 1), which lets a
    /// filter leave the flag unset.
    /// </summary>
    public List<IntEntry> IsQuestion
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.IsQuestion.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.IsQuestion.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Four consecutive codes, 0 to 3. Without the optional entry, code n sits at index n.
    /// </summary>
    public List<IntEntry> OrderReturnStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.OrderReturn.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.OrderReturn.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.OrderReturn.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Status.OrderReturn.3")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 0 and 1, with keys under Lang.Enum.Gender.
    /// </summary>
    public List<IntEntry> Gender
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Enum.Gender.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Enum.Gender.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 to 3, with keys under Lang.Enum.InvoiceType.
    /// </summary>
    public List<IntEntry> InvoiceType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.InvoiceType.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.InvoiceType.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.InvoiceType.3")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Only codes 0 and 2 are listed. Code 1 has no entry, so a stored 1 finds no label in this
    /// list.
    /// </summary>
    public List<IntEntry> ClientStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.Client.0")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.Client.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 to 3 in ascending order, with keys under Lang.Enum.ClientSource.
    /// </summary>
    public List<IntEntry> ClientSource
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.ClientSource.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.ClientSource.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.ClientSource.3")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Two upper-case string codes, INDIVIDUAL and COMPANY, each used unchanged as its key suffix.
    /// </summary>
    public List<StringEntry> ClientType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="INDIVIDUAL",Name= Language.Get("Lang.Enum.ClientType.INDIVIDUAL")},
          new StringEntry() { Value ="COMPANY",Name = Language.Get("Lang.Enum.ClientType.COMPANY")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Five string codes. HALF-MONTH contains a hyphen, which also appears in its key, so the
    /// resource key must keep that character.
    /// </summary>
    public List<StringEntry> BillingMode
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="CASH",Name= Language.Get("Lang.Enum.BillingMode.CASH")},
          new StringEntry() { Value ="DAY",Name = Language.Get("Lang.Enum.BillingMode.DAY")},
          new StringEntry() { Value ="WEEKLY",Name= Language.Get("Lang.Enum.BillingMode.WEEKLY")},
          new StringEntry() { Value ="HALF-MONTH",Name = Language.Get("Lang.Enum.BillingMode.HALF-MONTH")},
          new StringEntry() { Value ="MONTHLY",Name= Language.Get("Lang.Enum.BillingMode.MONTHLY")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 0 and 1, with keys under Lang.Enum.VolumetricType.
    /// </summary>
    public List<IntEntry> VolumetricType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Enum.VolumetricType.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Enum.VolumetricType.1")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Ten codes from 3000 to 12000 in steps of 1000. Each key ends with a division sign followed
    /// by the same number as its Value; for example, Value 5000 uses the key ending in ÷5000.
    /// </summary>
    public List<IntEntry> VolumetricMethod
    {
      get
      {
        // The keys contain a non-ASCII division sign, so the matching resource keys must use that
        // same character.
        var list = new IntEntry[]
        {
          new IntEntry() { Value =3000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷3000")},
          new IntEntry() { Value =4000,Name = Language.Get("Lang.Enum.VolumetricMethod.÷4000")},
          new IntEntry() { Value =5000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷5000")},
          new IntEntry() { Value =6000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷6000")},
          new IntEntry() { Value =7000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷7000")},
          new IntEntry() { Value =8000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷8000")},
          new IntEntry() { Value =9000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷9000")},
          new IntEntry() { Value =10000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷10000")},
          new IntEntry() { Value =11000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷11000")},
          new IntEntry() { Value =12000,Name= Language.Get("Lang.Enum.VolumetricMethod.÷12000")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Status.User.
    /// </summary>
    public List<IntEntry> UserStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.User.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.User.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// The order is 0, 1, 3, 2, not ascending. Index 2 holds code 3 and index 3 holds code 2, or
    /// indexes 3 and 4 when Optional adds the first row.
    /// </summary>
    public List<IntEntry> PriceType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Enum.PriceType.0")},
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.PriceType.1")},
          new IntEntry() { Value =3,Name= Language.Get("Lang.Enum.PriceType.3")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.PriceType.2")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// The Values are literal non-ASCII text rather than codes, while the Names come from top-level
    /// keys that are not under Lang.Enum. Code that tests the selected Value must compare against
    /// these exact strings.
    /// </summary>
    public List<StringEntry> DateType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="业务日期",Name= Language.Get("Lang.BusinessDate")},
          new StringEntry() { Value ="出库日期",Name= Language.Get("Lang.EntryAndExitDate")},
          new StringEntry() { Value ="签收日期",Name= Language.Get("Lang.SignDate")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Seventeen codes grouped by tens, with gaps: 10–12, 20–22, 30, 41–47, 50, 60 and 70. Codes
    /// such as 40 or 48 have no entry.
    /// </summary>
    public List<IntEntry> OrderStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =10,Name= Language.Get("Lang.Status.Order.10")},
          new IntEntry() { Value =11,Name = Language.Get("Lang.Status.Order.11")},
          new IntEntry() { Value =12,Name = Language.Get("Lang.Status.Order.12")},
          new IntEntry() { Value =20,Name = Language.Get("Lang.Status.Order.20")},
          new IntEntry() { Value =21,Name = Language.Get("Lang.Status.Order.21")},
          new IntEntry() { Value =22,Name = Language.Get("Lang.Status.Order.22")},
          new IntEntry() { Value =30,Name = Language.Get("Lang.Status.Order.30")},
          new IntEntry() { Value =41,Name = Language.Get("Lang.Status.Order.41")},
          new IntEntry() { Value =42,Name = Language.Get("Lang.Status.Order.42")},
          new IntEntry() { Value =43,Name = Language.Get("Lang.Status.Order.43")},
          new IntEntry() { Value =44,Name = Language.Get("Lang.Status.Order.44")},
          new IntEntry() { Value =45,Name = Language.Get("Lang.Status.Order.45")},
          new IntEntry() { Value =46,Name = Language.Get("Lang.Status.Order.46")},
          new IntEntry() { Value =47,Name = Language.Get("Lang.Status.Order.47")},
          new IntEntry() { Value =50,Name = Language.Get("Lang.Status.Order.50")},
          new IntEntry() { Value =60,Name = Language.Get("Lang.Status.Order.60")},
          new IntEntry() { Value =70,Name = Language.Get("Lang.Status.Order.70")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Status.OrderCollection.
    /// </summary>
    public List<IntEntry> OrderCollectionStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.OrderCollection.1")},
          new IntEntry() { Value =2,Name= Language.Get("Lang.Status.OrderCollection.2")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Expression-bodied and without the Optional check, so it never includes the null entry
    /// whatever Optional holds. It still builds a new list on every read.
    /// </summary>
    public List<IntEntry> PaymentMethod =>
      new IntEntry[]
      {
              new IntEntry() { Value =0,Name= Language.Get("Lang.Enum.PaymentMethod.0")},
              new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.PaymentMethod.1")}
      }.ToList();

    /// <summary>
    /// Codes 1, 2, 3, 5, 6 and 7, with 4 absent. The keys sit under Lang.Type, and this int list is
    /// separate from the string-coded InputDataType, whose keys use Lang.Enum.InputType.
    /// </summary>
    public List<IntEntry> InputType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Type.InputType.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Type.InputType.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Type.InputType.3")},
          new IntEntry() { Value =5,Name = Language.Get("Lang.Type.InputType.5")},
          new IntEntry() { Value =6,Name = Language.Get("Lang.Type.InputType.6")},
          new IntEntry() { Value =7,Name = Language.Get("Lang.Type.InputType.7")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Twenty-nine codes in bands: 21–23 and 29, 30–32 and 39, 40–44 and 49, 60–63 and 69, 71–74
    /// and 79, then 91–93, 98 and 99. The entries are ascending, so with Optional on, the null row
    /// comes before 21.
    /// </summary>
    public List<IntEntry> TrackStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =21,Name= Language.Get("Lang.Status.Track.21")},
          new IntEntry() { Value =22,Name= Language.Get("Lang.Status.Track.22")},
          new IntEntry() { Value =23,Name= Language.Get("Lang.Status.Track.23")},
          new IntEntry() { Value =29,Name= Language.Get("Lang.Status.Track.29")},
          new IntEntry() { Value =30,Name= Language.Get("Lang.Status.Track.30")},
          new IntEntry() { Value =31,Name= Language.Get("Lang.Status.Track.31")},
          new IntEntry() { Value =32,Name= Language.Get("Lang.Status.Track.32")},
          new IntEntry() { Value =39,Name= Language.Get("Lang.Status.Track.39")},
          new IntEntry() { Value =40,Name= Language.Get("Lang.Status.Track.40")},
          new IntEntry() { Value =41,Name= Language.Get("Lang.Status.Track.41")},
          new IntEntry() { Value =42,Name= Language.Get("Lang.Status.Track.42")},
          new IntEntry() { Value =43,Name= Language.Get("Lang.Status.Track.43")},
          new IntEntry() { Value =44,Name= Language.Get("Lang.Status.Track.44")},
          new IntEntry() { Value =49,Name= Language.Get("Lang.Status.Track.49")},
          new IntEntry() { Value =60,Name= Language.Get("Lang.Status.Track.60")},
          new IntEntry() { Value =61,Name= Language.Get("Lang.Status.Track.61")},
          new IntEntry() { Value =62,Name= Language.Get("Lang.Status.Track.62")},
          new IntEntry() { Value =63,Name= Language.Get("Lang.Status.Track.63")},
          new IntEntry() { Value =69,Name= Language.Get("Lang.Status.Track.69")},
          new IntEntry() { Value =71,Name= Language.Get("Lang.Status.Track.71")},
          new IntEntry() { Value =72,Name= Language.Get("Lang.Status.Track.72")},
          new IntEntry() { Value =73,Name= Language.Get("Lang.Status.Track.73")},
          new IntEntry() { Value =74,Name= Language.Get("Lang.Status.Track.74")},
          new IntEntry() { Value =79,Name= Language.Get("Lang.Status.Track.79")},
          new IntEntry() { Value =91,Name= Language.Get("Lang.Status.Track.91")},
          new IntEntry() { Value =92,Name= Language.Get("Lang.Status.Track.92")},
          new IntEntry() { Value =93,Name= Language.Get("Lang.Status.Track.93")},
          new IntEntry() { Value =98,Name= Language.Get("Lang.Status.Track.98")},
          new IntEntry() { Value =99,Name= Language.Get("Lang.Status.Track.99")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Four upper-case string codes, each used unchanged as the suffix of its Lang.Enum.Label key.
    /// </summary>
    public List<StringEntry> LabelType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="ORDER",Name= Language.Get("Lang.Enum.Label.ORDER")},
          new StringEntry() { Value ="PICKING",Name= Language.Get("Lang.Enum.Label.PICKING")},
          new StringEntry() { Value ="INVOICE",Name= Language.Get("Lang.Enum.Label.INVOICE")},
          new StringEntry() { Value ="MAIN_ORDER",Name = Language.Get("Lang.Enum.Label.MAIN_ORDER")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 0 to 2, whose labels come from top-level keys (Lang.File, Lang.Package, Lang.Backpack)
    /// rather than from keys under an enum prefix.
    /// </summary>
    public List<IntEntry> GoodsType
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.File")},
          new IntEntry() { Value =1,Name= Language.Get("Lang.Package")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Backpack")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2. This list and ReceiveStatus and ReceiveResult all use keys under the
    /// Lang.Status.SiteForwarding prefix, each with its own sub-name.
    /// </summary>
    public List<IntEntry> SendStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.SiteForwarding.SendStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Status.SiteForwarding.ReceiveStatus.
    /// </summary>
    public List<IntEntry> ReceiveStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Status.SiteForwarding.ReceiveResult.
    /// </summary>
    public List<IntEntry> ReceiveResult
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Status.SiteForwarding.ReceiveResult.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Six string codes in alphabetical order. The labels come from the Lang.Enum.InputType keys, a
    /// prefix the int InputType list does not use.
    /// </summary>
    public List<StringEntry> InputDataType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="Date",Name= Language.Get("Lang.Enum.InputType.Date")},
          new StringEntry() { Value ="Dictionary",Name= Language.Get("Lang.Enum.InputType.Dictionary")},
          new StringEntry() { Value ="Enum",Name= Language.Get("Lang.Enum.InputType.Enum")},
          new StringEntry() { Value ="In",Name= Language.Get("Lang.Enum.InputType.In")},
          new StringEntry() { Value ="Number",Name= Language.Get("Lang.Enum.InputType.Number")},
          new StringEntry() { Value ="Text",Name = Language.Get("Lang.Enum.InputType.Text")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// The codes are digit strings "0" to "4", not ints. A caller holding an int must convert it to
    /// its string form before comparing; for example, 3 becomes "3" for the WriteOff entry.
    /// </summary>
    public List<StringEntry> PaymentType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="0",Name= Language.Get("Lang.Enum.PaymentType.Cash")},
          new StringEntry() { Value ="1",Name= Language.Get("Lang.Enum.PaymentType.Transfer")},
          new StringEntry() { Value ="2",Name= Language.Get("Lang.Enum.PaymentType.Network")},
          new StringEntry() { Value ="3",Name= Language.Get("Lang.Enum.PaymentType.WriteOff")},
          new StringEntry() { Value ="4",Name = Language.Get("Lang.Enum.PaymentType.Other")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Digit-string codes "0" and "1", with keys under Lang.Status.PaymentStatus.
    /// </summary>
    public List<StringEntry> PaymentStatus
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="0",Name= Language.Get("Lang.Status.PaymentStatus.0")},
          new StringEntry() { Value ="1",Name = Language.Get("Lang.Status.PaymentStatus.1")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// String codes in the order "0", "100", "1", "2". Because they are strings, an ordinal sort
    /// would place "100" before "2", and "100" equals the int 100 only after parsing.
    /// </summary>
    public List<StringEntry> BillStatus
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="0",Name= Language.Get("Lang.Status.BillStatus.0")},
          new StringEntry() { Value ="100",Name = Language.Get("Lang.Status.BillStatus.100")},
          new StringEntry() { Value ="1",Name= Language.Get("Lang.Status.BillStatus.1")},
          new StringEntry() { Value ="2",Name= Language.Get("Lang.Status.BillStatus.2")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Digit-string codes "1" and "2". Their labels come from Lang.Status.SBillStatus keys, not
    /// from keys named after this property.
    /// </summary>
    public List<StringEntry> TostBillStatus
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="1",Name= Language.Get("Lang.Status.SBillStatus.1")},
          new StringEntry() { Value ="2",Name = Language.Get("Lang.Status.SBillStatus.2")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Digit-string codes "0" to "2". The labels come from top-level keys: Lang.WaybillNumber,
    /// Lang.TransportNumber and Lang.ReferenceNo.
    /// </summary>
    public List<StringEntry> MatchingMethod
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="0",Name= Language.Get("Lang.WaybillNumber")},
          new StringEntry() { Value ="1",Name= Language.Get("Lang.TransportNumber")},
          new StringEntry() { Value ="2",Name = Language.Get("Lang.ReferenceNo")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Digit-string codes "1" and "2", with labels from top-level keys rather than from an enum
    /// prefix.
    /// </summary>
    public List<StringEntry> BillType
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="1",Name= Language.Get("Lang.MonthlyAndWeeklyBill")},
          new StringEntry() { Value ="2",Name = Language.Get("Lang.ExCreditsBill")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Ignores Optional. Each Value is the resource key string itself rather than a code, so a
    /// caller stores the key and can pass it back to Language.Get to rebuild the label.
    /// </summary>
    public List<StringEntry> CostCategory =>
        new StringEntry[]
        {
            new StringEntry() { Value ="Lang.Enum.CostCategory.0",Name= Language.Get("Lang.Enum.CostCategory.0")},
            new StringEntry() { Value ="Lang.Enum.CostCategory.1",Name = Language.Get("Lang.Enum.CostCategory.1")}
        }.ToList();

    /// <summary>
    /// Ignores Optional and holds exactly one entry, with Value "1".
    /// </summary>
    public List<StringEntry> CostLableType =>
        new StringEntry[]
        {
            new StringEntry() { Value ="1",Name = Language.Get("Lang.Enum.CostLableType.1")}
        }.ToList();

    /// <summary>
    /// String codes PROVIDER and SYSTEM, with keys under Lang.Status.TrackingItem.
    /// </summary>
    public List<StringEntry> TrackingSource
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="PROVIDER",Name= Language.Get("Lang.Status.TrackingItem.PROVIDER")},
          new StringEntry() { Value ="SYSTEM",Name = Language.Get("Lang.Status.TrackingItem.SYSTEM")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// String codes SYSTEM and CLIENT. SYSTEM also appears in TrackingSource, but there its label
    /// comes from a different key.
    /// </summary>
    public List<StringEntry> Source
    {
      get
      {
        var list = new StringEntry[]
        {
          new StringEntry() { Value ="SYSTEM",Name= Language.Get("Lang.Enum.Source.SYSTEM")},
          new StringEntry() { Value ="CLIENT",Name = Language.Get("Lang.Enum.Source.CLIENT")}
        }.ToList();
        if (Optional)
          list.Insert(0, new StringEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Enum.OrderCancelStatus.
    /// </summary>
    public List<IntEntry> OrderCancelStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.OrderCancelStatus.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.OrderCancelStatus.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Three consecutive codes, 0 to 2, with keys under Lang.Status.Pickup.
    /// </summary>
    public List<IntEntry> PickUpStatus
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =0,Name= Language.Get("Lang.Status.Pickup.0")},
          new IntEntry() { Value =1,Name = Language.Get("Lang.Status.Pickup.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Status.Pickup.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Four consecutive codes, 1 to 4, with keys under Lang.Enum.OrderEditField.
    /// </summary>
    public List<IntEntry> OrderEditField
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.OrderEditField.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.OrderEditField.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.OrderEditField.3")},
          new IntEntry() { Value =4,Name = Language.Get("Lang.Enum.OrderEditField.4")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Nine consecutive codes, 1 to 9. With Optional on, code n sits at index n; otherwise it sits
    /// at index n−1.
    /// </summary>
    public List<IntEntry> OrderQueryField
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.OrderQueryField.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.OrderQueryField.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.OrderQueryField.3")},
          new IntEntry() { Value =4,Name = Language.Get("Lang.Enum.OrderQueryField.4")},
          new IntEntry() { Value =5,Name = Language.Get("Lang.Enum.OrderQueryField.5")},
          new IntEntry() { Value =6,Name = Language.Get("Lang.Enum.OrderQueryField.6")},
          new IntEntry() { Value =7,Name = Language.Get("Lang.Enum.OrderQueryField.7")},
          new IntEntry() { Value =8,Name = Language.Get("Lang.Enum.OrderQueryField.8")},
          new IntEntry() { Value =9,Name = Language.Get("Lang.Enum.OrderQueryField.9")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1, 2, 3, 8 and 9; codes 4 to 7 have no entry.
    /// </summary>
    public List<IntEntry> PayMethod
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.PayMethod.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.PayMethod.2")},
          new IntEntry() { Value =3,Name = Language.Get("Lang.Enum.PayMethod.3")},
          new IntEntry() { Value =8,Name = Language.Get("Lang.Enum.PayMethod.8")},
          new IntEntry() { Value =9,Name = Language.Get("Lang.Enum.PayMethod.9")}
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }

    /// <summary>
    /// Codes 1 and 2, with keys under Lang.Enum.RefundState.
    /// </summary>
    public List<IntEntry> RefundState
    {
      get
      {
        var list = new IntEntry[]
        {
          new IntEntry() { Value =1,Name= Language.Get("Lang.Enum.RefundState.1")},
          new IntEntry() { Value =2,Name = Language.Get("Lang.Enum.RefundState.2")},
        }.ToList();
        if (Optional)
          list.Insert(0, new IntEntry() { Value = null, Name = Language.Get("Lang.None") });
        return list;
      }
    }
  }
}
