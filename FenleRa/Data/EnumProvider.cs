/*
 * Supplies fixed lists of code/label pairs for selectable choices, each exposed as a read-only
 * property whose getter builds a fresh List of IntEntry or StringEntry. Each entry pairs a stored
 * code with a label fetched through Language.Get. Every getter reads the single shared Optional
 * flag and, when it is true, inserts a leading entry labelled with the Lang.None text whose Value
 * is never assigned. Optional is read only at the moment a list is requested, so callers must set
 * it first. QuestionType is the only list not written in code; it queries the database on every
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using FenleRa.Models;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.Data;

/// <summary>
/// The only state is Optional, so one instance can serve lists with and without the placeholder
/// only by toggling the flag between reads. Two consumers sharing an instance therefore see each
/// other's setting. Nothing is cached: each property read allocates new entries and repeats every
/// label lookup, so a returned list can be edited freely without affecting later reads.
/// </summary>
public class EnumProvider
{
    /// <summary>
    /// Offers two codes with 1 listed before 0, so entries appear in the order written, not in
    /// ascending order. With Optional on, the result has three entries: the placeholder at index 0,
    /// code 1 at index 1 and code 0 at index 2.
    /// </summary>
    public List<IntEntry> CooperationState
    {
        get
        {
            // The collection expression is target-typed to List<IntEntry>, so it builds the same
            // mutable list as the new List<...>() { } initializer used by other properties here.
            // The two forms are interchangeable in this class.
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.CooperationState.1")
                },
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.CooperationState.0")
                },
            ];
            // Insert at index 0 pushes the real entries one place down. Code that selects an item
            // by position must allow for this shift whenever Optional is true.
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Same two codes and the same 1-then-0 order as CooperationState. The labels come from the
    /// Lang.Enum.AutoPay key group, so editing those keys changes this list's text even though the
    /// property has a different name.
    /// </summary>
    public List<IntEntry> Chargeback
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.AutoPay.1")
                },
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.AutoPay.0")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Plain auto-property, false by default, so a new instance returns lists without the
    /// placeholder. It is read at call time inside each getter; flipping it later does not alter
    /// any list already handed out.
    /// </summary>
    public bool Optional { get; set; }

    /// <summary>
    /// Four string codes, each matching the last segment of its language key; for example, "weight"
    /// pairs with Lang.Enum.Apportion.weight. A stored value outside these four has no matching
    /// entry in this list.
    /// </summary>
    public List<StringEntry> ApportionType
    {
        get
        {
            var result = new List<StringEntry>()
            {
                new StringEntry()
                {
                    Value = "order",
                    Name = Language.Get("Lang.Enum.Apportion.order")
                },
                new StringEntry()
                {
                    Value = "pieces",
                    Name = Language.Get("Lang.Enum.Apportion.pieces")
                },
                new StringEntry()
                {
                    Value = "weight",
                    Name = Language.Get("Lang.Enum.Apportion.weight")
                },
                new StringEntry()
                {
                    Value = "amount",
                    Name = Language.Get("Lang.Enum.Apportion.amount")
                },
            };
            if (Optional)
            {
                // The placeholder's Value is never assigned, so it keeps StringEntry's default
                // instead of any of the four codes above. Callers can therefore recognise it by
                // its Value rather than by its label.
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// Ten entries whose Value is the literal text that is stored and compared, not the key. The
    /// first three take their labels from the Lang.Enum.Compesation group and the other seven from
    /// Lang.Enum.Indemnity, yet all sit in one list. Editing a Value changes what matches stored
    /// data even if the label stays the same.
    /// </summary>
    public List<StringEntry> CompesationType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    // Each Value joins a prefix and a detail with a hyphen, and two different
                    // prefixes appear across the list. Any comparison against these codes needs
                    // the whole string, prefix included, because two entries can share the part
                    // after the hyphen.
                    Value = "退款-其他",
                    Name = Language.Get("Lang.Enum.Compesation.Other")
                },
                new StringEntry()
                {
                    Value = "退款-主营",
                    Name = Language.Get("Lang.Enum.Compesation.Main")
                },
                new StringEntry()
                {
                    Value = "退款-非主营",
                    Name = Language.Get("Lang.Enum.Compesation.NonMain")
                },
                new StringEntry()
                {
                    Value = "赔款-丢件",
                    Name = Language.Get("Lang.Enum.Indemnity.Lost")
                },
                new StringEntry()
                {
                    Value = "赔款-破损",
                    Name = Language.Get("Lang.Enum.Indemnity.Damaged")
                },
                new StringEntry()
                {
                    Value = "赔款-延误",
                    Name = Language.Get("Lang.Enum.Indemnity.Delay")
                },
                new StringEntry()
                {
                    Value = "赔款-退运",
                    Name = Language.Get("Lang.Enum.Indemnity.ReturnShipping")
                },
                new StringEntry()
                {
                    Value = "赔款-其他",
                    Name = Language.Get("Lang.Enum.Indemnity.Other")
                },
                new StringEntry()
                {
                    Value = "赔款-仓库操作失误",
                    Name = Language.Get("Lang.Enum.Indemnity.WarehouseOperationError")
                },
                new StringEntry()
                {
                    Value = "赔款-1103",
                    Name = Language.Get("Lang.Enum.Indemnity.1103")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 through 3 in ascending order, each key ending in its own code. With Optional off,
    /// code n sits at index n − 1; with Optional on, it sits at index n, for example code 3 at
    /// index 3.
    /// </summary>
    public List<IntEntry> OrganizationType
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.OrganizationType.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.OrganizationType.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.OrganizationType.3")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Returns 0 then 1, labelled from Lang.Status.Default. PayStatus uses the very same codes and
    /// keys, so the two lists show identical text.
    /// </summary>
    public List<IntEntry> Status
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.Default.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.Default.1")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Two string codes, Record and NoRecord, with key suffixes equal to the codes. Because the
    /// codes are strings, a stored value that differs only in letter case is a different string and
    /// will not match under ordinary equality.
    /// </summary>
    public List<StringEntry> BusinessRecord
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "Record",
                    Name = Language.Get("Lang.Enum.BusinessRecord.Record")
                },
                new StringEntry()
                {
                    Value = "NoRecord",
                    Name = Language.Get("Lang.Enum.BusinessRecord.NoRecord")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Same contents as Status but built separately. Each read still produces its own new list, so
    /// changing one returned list leaves both properties' future results untouched.
    /// </summary>
    public List<IntEntry> PayStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.Default.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.Default.1")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Unlike every other property here, this one reads its entries from the database. Each read
    /// runs the query again, so the result reflects the table at that moment, and binding the
    /// property several times issues several queries.
    /// </summary>
    public List<IntEntry> QuestionType
    {
        get
        {
            // Selects each distinct type from t_order_check as Name and an empty string literal as
            // value. The labels therefore come straight from stored data without going through
            // Language.Get. The interpolated string contains no placeholders, so the SQL text is
            // fixed.
            string sql = $@"select distinct(o.type) Name,'' value from t_order_check o";
            // Passes null as the second argument, consistent with a query that has no parameters.
            // How the empty-string value column is mapped onto IntEntry.Value is decided inside
            // QueryList.
            List<IntEntry> list = DataRequest.QueryList<IntEntry>(sql,null);
            // ToList copies the rows into a new list, so the insert below changes the copy and
            // leaves the list returned by QueryList as it was.
            List<IntEntry> result = list.ToList();
            // If QueryList returns an empty list, the result is just the placeholder when Optional
            // is on, or an empty list when it is off. When rows exist, the placeholder lands ahead
            // of all queried types.
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 0 and 1 in ascending order, labelled from Lang.Status.OrderCheck. With Optional on,
    /// index 0 holds the placeholder and index 1 holds code 0.
    /// </summary>
    public List<IntEntry> OrderCheckStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.OrderCheck.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.OrderCheck.1")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Same 0/1 shape as OrderCheckStatus but with its own key group, Lang.Status.IsQuestion, so
    /// the two lists can be relabelled independently.
    /// </summary>
    public List<IntEntry> IsQuestion
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.IsQuestion.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.IsQuestion.1")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Four consecutive codes, 0 to 3, so list index equals code when Optional is off. Turning
    /// Optional on shifts every code by one place; for example, code 2 moves from index 2 to index
    /// 3.
    /// </summary>
    public List<IntEntry> OrderReturnStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.OrderReturn.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.OrderReturn.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.OrderReturn.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Status.OrderReturn.3")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 0 and 1, built with the initializer form rather than a collection expression. When
    /// Optional adds the placeholder, it sits before code 0.
    /// </summary>
    public List<IntEntry> Gender
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.Gender.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.Gender.1")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 to 3. Because numbering starts at 1, index and code already differ by one with
    /// Optional off: code 1 is at index 0, and with Optional on it moves to index 1.
    /// </summary>
    public List<IntEntry> InvoiceType
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.InvoiceType.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.InvoiceType.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.InvoiceType.3")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// Only codes 0 and 2 are offered; no entry carries 1. A record holding 1 will therefore find
    /// no matching label in this list.
    /// </summary>
    public List<IntEntry> ClientStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.Client.0")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.Client.2")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 to 3 in ascending order, with keys under Lang.Enum.ClientSource that end in the
    /// code. With Optional on, four entries are returned.
    /// </summary>
    public List<IntEntry> ClientSource
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.ClientSource.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.ClientSource.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.ClientSource.3")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// Two upper-case string codes whose key suffixes repeat the code exactly. A lower-case value
    /// would not equal either entry under ordinary string comparison.
    /// </summary>
    public List<StringEntry> ClientType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "INDIVIDUAL",
                    Name = Language.Get("Lang.Enum.ClientType.INDIVIDUAL")
                },
                new StringEntry()
                {
                    Value = "COMPANY",
                    Name = Language.Get("Lang.Enum.ClientType.COMPANY")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Five string codes ordered from CASH to MONTHLY. HALF-MONTH contains a hyphen, and its key
    /// Lang.Enum.BillingMode.HALF-MONTH keeps that hyphen, so the code and key suffix match
    /// character for character.
    /// </summary>
    public List<StringEntry> BillingMode
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "CASH",
                    Name = Language.Get("Lang.Enum.BillingMode.CASH")
                },
                new StringEntry()
                {
                    Value = "DAY",
                    Name = Language.Get("Lang.Enum.BillingMode.DAY")
                },
                new StringEntry()
                {
                    Value = "WEEKLY",
                    Name = Language.Get("Lang.Enum.BillingMode.WEEKLY")
                },
                new StringEntry()
                {
                    Value = "HALF-MONTH",
                    Name = Language.Get("Lang.Enum.BillingMode.HALF-MONTH")
                },
                new StringEntry()
                {
                    Value = "MONTHLY",
                    Name = Language.Get("Lang.Enum.BillingMode.MONTHLY")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 0 and 1 under Lang.Enum.VolumetricType. With Optional on, three entries are returned
    /// and code 1 sits at index 2.
    /// </summary>
    public List<IntEntry> VolumetricType
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.VolumetricType.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.VolumetricType.1")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// Ten codes from 3000 to 12000 in steps of 1000, each key ending in a ÷ sign followed by the
    /// same number. For example, Value 5000 pairs with Lang.Enum.VolumetricMethod.÷5000. The stored
    /// code is the bare number; the sign appears only in the key.
    /// </summary>
    public List<IntEntry> VolumetricMethod
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 3000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷3000")
                },
                new IntEntry()
                {
                    Value = 4000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷4000")
                },
                new IntEntry()
                {
                    Value = 5000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷5000")
                },
                new IntEntry()
                {
                    Value = 6000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷6000")
                },
                new IntEntry()
                {
                    Value = 7000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷7000")
                },
                new IntEntry()
                {
                    Value = 8000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷8000")
                },
                new IntEntry()
                {
                    Value = 9000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷9000")
                },
                new IntEntry()
                {
                    Value = 10000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷10000")
                },
                new IntEntry()
                {
                    Value = 11000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷11000")
                },
                new IntEntry()
                {
                    Value = 12000,
                    Name = Language.Get("Lang.Enum.VolumetricMethod.÷12000")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }

    /// <summary>
    /// Codes 1 and 2 under Lang.Status.User. Numbering starts at 1, so code 1 is at index 0 without
    /// the placeholder and at index 1 with it.
    /// </summary>
    public List<IntEntry> UserStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.User.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.User.2")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Holds 0, 1, 3, 2 in that order, so 3 is shown before 2 and sorting the list would change
    /// what users see. With Optional on, code 2 ends up at index 4.
    /// </summary>
    public List<IntEntry> PriceType
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.PriceType.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.PriceType.1")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.PriceType.3")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.PriceType.2")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// 日期类型
    /// </summary>
    public List<StringEntry> DateType
    {
        // Values are literal text that is stored and compared as-is, while labels use plain keys
        // outside the Lang.Enum group. The getter returns three entries, or four when Optional
        // adds the placeholder.
        get
        {
            var result = new List<StringEntry>()
            {
                new StringEntry
                {
                    Value = "业务日期",
                    Name = Language.Get("Lang.BusinessDate")
                },
                new StringEntry
                {
                    Value = "出入日期",
                    Name = Language.Get("Lang.EntryAndExitDate")
                },
                new StringEntry
                {
                    Value = "签收日期",
                    Name = Language.Get("Lang.SignDate")
                }
            };
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Fourteen codes from 10 to 70, clustered by tens digit, with gaps such as 12 to 19 and 23 to
    /// 29. Each key ends in its code, so adding a code follows the same Lang.Status.Order.N
    /// pattern.
    /// </summary>
    public List<IntEntry> OrderStatus
    {
        get
        {
            // Target-typed new() builds IntEntry instances because the list's element type is
            // IntEntry; the result is the same as writing new IntEntry().
            List<IntEntry> result =
            [
                new()
                {
                    Value= 10,
                    Name = Language.Get("Lang.Status.Order.10")
                },
                new()
                {
                    Value= 11,
                    Name = Language.Get("Lang.Status.Order.11")
                },
                new()
                {
                    Value= 20,
                    Name = Language.Get("Lang.Status.Order.20")
                },
                new()
                {
                    Value= 21,
                    Name = Language.Get("Lang.Status.Order.21")
                },
                new()
                {
                    Value= 22,
                    Name = Language.Get("Lang.Status.Order.22")
                },
                new()
                {
                    Value= 30,
                    Name = Language.Get("Lang.Status.Order.30")
                },
                new()
                {
                    Value= 41,
                    Name = Language.Get("Lang.Status.Order.41")
                },
                new()
                {
                    Value= 42,
                    Name = Language.Get("Lang.Status.Order.42")
                },
                new()
                {
                    Value= 43,
                    Name = Language.Get("Lang.Status.Order.43")
                },
                new()
                {
                    Value= 44,
                    Name = Language.Get("Lang.Status.Order.44")
                },
                new()
                {
                    Value= 45,
                    Name = Language.Get("Lang.Status.Order.45")
                },
                new()
                {
                    Value= 50,
                    Name = Language.Get("Lang.Status.Order.50")
                },
                new()
                {
                    Value= 60,
                    Name = Language.Get("Lang.Status.Order.60")
                },
                new()
                {
                    Value= 70,
                    Name = Language.Get("Lang.Status.Order.70")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 and 2 under Lang.Status.OrderCollection. With Optional on, code 1 moves from index 0
    /// to index 1.
    /// </summary>
    public List<IntEntry> OrderCollectionStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.OrderCollection.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.OrderCollection.2")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1, 2, 3, 5, 6 and 7; no entry has 4. Keys come from Lang.Type.InputType, a separate
    /// group from the Lang.Enum.InputType keys used by InputDataType, despite the similar names.
    /// </summary>
    public List<IntEntry> InputType
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Type.InputType.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Type.InputType.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Type.InputType.3")
                },
                new IntEntry()
                {
                    Value = 5,
                    Name = Language.Get("Lang.Type.InputType.5")
                },
                new IntEntry()
                {
                    Value = 6,
                    Name = Language.Get("Lang.Type.InputType.6")
                },
                new IntEntry()
                {
                    Value = 7,
                    Name = Language.Get("Lang.Type.InputType.7")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Twenty-nine codes in ascending order from 21 to 99, clustered by tens digit with gaps
    /// between the clusters. With Optional on, the list has thirty entries and code 21 sits at
    /// index 1.
    /// </summary>
    public List<IntEntry> TrackStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 21,
                    Name = Language.Get("Lang.Status.Track.21")
                },
                new IntEntry()
                {
                    Value = 22,
                    Name = Language.Get("Lang.Status.Track.22")
                },
                new IntEntry()
                {
                    Value = 23,
                    Name = Language.Get("Lang.Status.Track.23")
                },
                new IntEntry()
                {
                    Value = 29,
                    Name = Language.Get("Lang.Status.Track.29")
                },
                new IntEntry()
                {
                    Value = 30,
                    Name = Language.Get("Lang.Status.Track.30")
                },
                new IntEntry()
                {
                    Value = 31,
                    Name = Language.Get("Lang.Status.Track.31")
                },
                new IntEntry()
                {
                    Value = 32,
                    Name = Language.Get("Lang.Status.Track.32")
                },
                new IntEntry()
                {
                    Value = 39,
                    Name = Language.Get("Lang.Status.Track.39")
                },
                new IntEntry()
                {
                    Value = 40,
                    Name = Language.Get("Lang.Status.Track.40")
                },
                new IntEntry()
                {
                    Value = 41,
                    Name = Language.Get("Lang.Status.Track.41")
                },
                new IntEntry()
                {
                    Value = 42,
                    Name = Language.Get("Lang.Status.Track.42")
                },
                new IntEntry()
                {
                    Value = 43,
                    Name = Language.Get("Lang.Status.Track.43")
                },
                new IntEntry()
                {
                    Value = 44,
                    Name = Language.Get("Lang.Status.Track.44")
                },
                new IntEntry()
                {
                    Value = 49,
                    Name = Language.Get("Lang.Status.Track.49")
                },
                new IntEntry()
                {
                    Value = 60,
                    Name = Language.Get("Lang.Status.Track.60")
                },
                new IntEntry()
                {
                    Value = 61,
                    Name = Language.Get("Lang.Status.Track.61")
                },
                new IntEntry()
                {
                    Value = 62,
                    Name = Language.Get("Lang.Status.Track.62")
                },
                new IntEntry()
                {
                    Value = 63,
                    Name = Language.Get("Lang.Status.Track.63")
                },
                new IntEntry()
                {
                    Value = 69,
                    Name = Language.Get("Lang.Status.Track.69")
                },
                new IntEntry()
                {
                    Value = 71,
                    Name = Language.Get("Lang.Status.Track.71")
                },
                new IntEntry()
                {
                    Value = 72,
                    Name = Language.Get("Lang.Status.Track.72")
                },
                new IntEntry()
                {
                    Value = 73,
                    Name = Language.Get("Lang.Status.Track.73")
                },
                new IntEntry()
                {
                    Value = 74,
                    Name = Language.Get("Lang.Status.Track.74")
                },
                new IntEntry()
                {
                    Value = 79,
                    Name = Language.Get("Lang.Status.Track.79")
                },
                new IntEntry()
                {
                    Value = 91,
                    Name = Language.Get("Lang.Status.Track.91")
                },
                new IntEntry()
                {
                    Value = 92,
                    Name = Language.Get("Lang.Status.Track.92")
                },
                new IntEntry()
                {
                    Value = 93,
                    Name = Language.Get("Lang.Status.Track.93")
                },
                new IntEntry()
                {
                    Value = 98,
                    Name = Language.Get("Lang.Status.Track.98")
                },
                new IntEntry()
                {
                    Value = 99,
                    Name = Language.Get("Lang.Status.Track.99")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Four upper-case string codes, one with an underscore (MAIN_ORDER), each repeated exactly as
    /// its key suffix under Lang.Enum.Label.
    /// </summary>
    public List<StringEntry> LabelType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "ORDER",
                    Name = Language.Get("Lang.Enum.Label.ORDER")
                },
                new StringEntry()
                {
                    Value = "PICKING",
                    Name = Language.Get("Lang.Enum.Label.PICKING")
                },
                new StringEntry()
                {
                    Value = "INVOICE",
                    Name = Language.Get("Lang.Enum.Label.INVOICE")
                },
                new StringEntry()
                {
                    Value = "MAIN_ORDER",
                    Name = Language.Get("Lang.Enum.Label.MAIN_ORDER")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 0 to 2, labelled by the top-level keys Lang.File, Lang.Package and Lang.Backpack
    /// rather than a key group named after this property. Searching for GoodsType keys will
    /// therefore not find these labels.
    /// </summary>
    public List<IntEntry> GoodsType
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.File")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Package")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Backpack")
                }
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 and 2 under Lang.Status.SiteForwarding.SendStatus. This property and the next two
    /// share the SiteForwarding prefix and the same two codes; they differ only in the key group
    /// that supplies the labels.
    /// </summary>
    public List<IntEntry> SendStatus
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.SiteForwarding.SendStatus.2")
                }
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Same two codes as SendStatus, labelled from the ReceiveStatus subgroup. Relabelling one list
    /// does not touch the other.
    /// </summary>
    public List<IntEntry> ReceiveStatus
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.SiteForwarding.ReceiveStatus.2")
                }
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 and 2 again, with labels from the ReceiveResult subgroup. With Optional on, the
    /// placeholder makes three entries.
    /// </summary>
    public List<IntEntry> ReceiveResult
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.SiteForwarding.ReceiveResult.2")
                }
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }

    }
    /// <summary>
    /// Six string codes in alphabetical order, Date through Text, each matching its key suffix
    /// under Lang.Enum.InputType.
    /// </summary>
    public List<StringEntry> InputDataType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry
                {
                    Value="Date",
                    Name = Language.Get("Lang.Enum.InputType.Date")
                },
                new StringEntry()
                {
                    Value="Dictionary",
                    Name = Language.Get("Lang.Enum.InputType.Dictionary")
                },
                new StringEntry()
                {
                    Value="Enum",
                    Name = Language.Get("Lang.Enum.InputType.Enum")
                },
                new StringEntry()
                {
                    Value="In",
                    Name = Language.Get("Lang.Enum.InputType.In")
                },
                new StringEntry()
                {
                    Value="Number",
                    Name = Language.Get("Lang.Enum.InputType.Number")
                },
                new StringEntry()
                {
                    Value="Text",
                    Name = Language.Get("Lang.Enum.InputType.Text")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes are the digit strings "0" to "4", not integers, so they compare as text. The key
    /// suffixes are words rather than digits, so the link between code and label exists only in
    /// these pairings.
    /// </summary>
    public List<StringEntry> PaymentType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry
                {
                    Value = "0",
                    Name = Language.Get("Lang.Enum.PaymentType.Cash")
                },
                new StringEntry
                {
                    Value = "1",
                    Name = Language.Get("Lang.Enum.PaymentType.Transfer")
                },
                new StringEntry
                {
                    Value = "2",
                    Name = Language.Get("Lang.Enum.PaymentType.Network")
                },
                new StringEntry
                {
                    Value = "3",
                    Name = Language.Get("Lang.Enum.PaymentType.WriteOff")
                },
                new StringEntry
                {
                    Value = "4",
                    Name = Language.Get("Lang.Enum.PaymentType.Other")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes "0" and "1" as strings, with keys that end in the same digit. An integer 0 from stored
    /// data would need converting to text before it could match.
    /// </summary>
    public List<StringEntry> PaymentStatus
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "0",
                    Name = Language.Get("Lang.Status.PaymentStatus.0")
                },
                new StringEntry()
                {
                    Value = "1",
                    Name = Language.Get("Lang.Status.PaymentStatus.1")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Listed as "0", "100", "1", "2", so "100" is shown second. Sorting these string Values as
    /// text would also put "100" before "2", whereas sorting them as numbers would put it last.
    /// </summary>
    public List<StringEntry> BillStatus
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "0",
                    Name = Language.Get("Lang.Status.BillStatus.0")
                },
                new StringEntry()
                {
                    Value = "100",
                    Name = Language.Get("Lang.Status.BillStatus.100")
                },
                new StringEntry()
                {
                    Value = "1",
                    Name = Language.Get("Lang.Status.BillStatus.1")
                },
                new StringEntry()
                {
                    Value = "2",
                    Name = Language.Get("Lang.Status.BillStatus.2")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// String codes "0" to "2", labelled by plain top-level keys rather than a group named after
    /// the property. With Optional on, code "0" moves to index 1.
    /// </summary>
    public List<StringEntry> MatchingMethod
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "0",
                    Name = Language.Get("Lang.WaybillNumber")
                },
                new StringEntry()
                {
                    Value = "1",
                    Name = Language.Get("Lang.TransportNumber")
                },
                new StringEntry()
                {
                    Value = "2",
                    Name = Language.Get("Lang.ReferenceNo")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes "1" and "2" as strings with plain top-level keys. Without the placeholder, code "1"
    /// sits at index 0, so index and code differ by one.
    /// </summary>
    public List<StringEntry> BillType
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "1",
                    Name = Language.Get("Lang.MonthlyAndWeeklyBill")
                },
                new StringEntry()
                {
                    Value = "2",
                    Name = Language.Get("Lang.ExCreditsBill")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Two upper-case codes, PROVIDER and SYSTEM, labelled from Lang.Status.TrackingItem.
    /// </summary>
    public List<StringEntry> TrackingSource
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "PROVIDER",
                    Name = Language.Get("Lang.Status.TrackingItem.PROVIDER")
                },
                new StringEntry()
                {
                    Value = "SYSTEM",
                    Name = Language.Get("Lang.Status.TrackingItem.SYSTEM")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// SYSTEM also appears in TrackingSource, but here it is labelled from Lang.Enum.Source, so the
    /// same Value can show different text in the two lists.
    /// </summary>
    public List<StringEntry> Source
    {
        get
        {
            List<StringEntry> result =
            [
                new StringEntry()
                {
                    Value = "SYSTEM",
                    Name = Language.Get("Lang.Enum.Source.SYSTEM")
                },
                new StringEntry()
                {
                    Value = "CLIENT",
                    Name = Language.Get("Lang.Enum.Source.CLIENT")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new StringEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 and 2 under Lang.Enum.OrderCancelStatus, built with the initializer form. With
    /// Optional on, three entries are returned.
    /// </summary>
    public List<IntEntry> OrderCancelStatus
    {
        get
        {
            var result = new List<IntEntry>()
            {
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.OrderCancelStatus.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.OrderCancelStatus.2")
                },
            };
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 0 to 2 in ascending order, so index equals code without the placeholder. With Optional
    /// on, code 2 sits at index 3.
    /// </summary>
    public List<IntEntry> PickUpStatus
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Status.Pickup.0")
                },
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Status.Pickup.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Status.Pickup.2")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1 to 4, each key ending in its code. With Optional on, five entries are returned and
    /// code 4 is last, at index 4.
    /// </summary>
    public List<IntEntry> OrderEditField
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.OrderEditField.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.OrderEditField.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.OrderEditField.3")
                },
                new IntEntry()
                {
                    Value = 4,
                    Name = Language.Get("Lang.Enum.OrderEditField.4")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Eight consecutive codes, 1 to 8, so the list holds eight entries, or nine with the
    /// placeholder. Code n sits at index n − 1 without it and at index n with it.
    /// </summary>
    public List<IntEntry> OrderQueryField
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.OrderQueryField.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.OrderQueryField.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.OrderQueryField.3")
                },
                new IntEntry()
                {
                    Value = 4,
                    Name = Language.Get("Lang.Enum.OrderQueryField.4")
                },
                new IntEntry()
                {
                    Value = 5,
                    Name = Language.Get("Lang.Enum.OrderQueryField.5")
                },
                new IntEntry()
                {
                    Value = 6,
                    Name = Language.Get("Lang.Enum.OrderQueryField.6")
                },
                new IntEntry()
                {
                    Value = 7,
                    Name = Language.Get("Lang.Enum.OrderQueryField.7")
                },
                new IntEntry()
                {
                    Value = 8,
                    Name = Language.Get("Lang.Enum.OrderQueryField.8")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Codes 1, 2, 3, 8 and 9; no entry has any value from 4 to 7. A stored value in that range
    /// will find no label here.
    /// </summary>
    public List<IntEntry> PayMethod
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.PayMethod.1")
                },
                new IntEntry()
                {
                    Value = 2,
                    Name = Language.Get("Lang.Enum.PayMethod.2")
                },
                new IntEntry()
                {
                    Value = 3,
                    Name = Language.Get("Lang.Enum.PayMethod.3")
                },
                new IntEntry()
                {
                    Value = 8,
                    Name = Language.Get("Lang.Enum.PayMethod.8")
                },
                new IntEntry()
                {
                    Value = 9,
                    Name = Language.Get("Lang.Enum.PayMethod.9")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
    /// <summary>
    /// Lists 1 before 0, the same order as CooperationState and Chargeback. With Optional on, code
    /// 0 sits last, at index 2.
    /// </summary>
    public List<IntEntry> RefundState
    {
        get
        {
            List<IntEntry> result =
            [
                new IntEntry()
                {
                    Value = 1,
                    Name = Language.Get("Lang.Enum.RefundState.1")
                },
                new IntEntry()
                {
                    Value = 0,
                    Name = Language.Get("Lang.Enum.RefundState.0")
                },
            ];
            if (Optional)
            {
                result.Insert(0, new IntEntry() { Name = Language.Get("Lang.None") });
            }
            return result;
        }
    }
}
