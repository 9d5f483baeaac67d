/*
 * Checks that the enum markup extensions in FenleRa.Data and Primary.Data turn a TypeEnum into
 * entry lists, with a leading "none" entry only when Optional is set, and return null for a type
 * that has no list or when no type is given.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Proxy;
using FenleRa.Models;
using Xunit;

namespace FenleRa.Tests
{
    public class OptionListTests
    {
        [Fact]
        public void FenleRaListsComeThroughTheMarkupExtension()
        {
            var extension = new FenleRa.Data.EnumExtension(FenleRa.Data.EnumExtension.TypeEnum.CooperationState) { Optional = true };
            var list = (List<IntEntry>)extension.ProvideValue(null);

            // CooperationState gives 1 then 0, and Optional puts a null-valued "none" entry before
            // them.
            Assert.Equal(new int?[] { null, 1, 0 }, list.Select(e => e.Value));
            Assert.Equal(Language.Get("Lang.None"), list[0].Name);
            Assert.Equal(Language.Get("Lang.Enum.CooperationState.1"), list[1].Name);
            // PaymentMethod has no list in this extension, so it yields null.
            Assert.Null(new FenleRa.Data.EnumExtension(FenleRa.Data.EnumExtension.TypeEnum.PaymentMethod).ProvideValue(null));
            Assert.Null(new FenleRa.Data.EnumExtension().ProvideValue(null));
        }

        [Fact]
        public void PrimaryListsComeThroughTheMarkupExtension()
        {
            var plain = new Primary.Data.EnumExtension(Primary.Data.EnumExtension.TypeEnum.CooperationState);
            var optional = new Primary.Data.EnumExtension(Primary.Data.EnumExtension.TypeEnum.CooperationState) { Optional = true };
            var list = (List<Primary.Models.IntEntry>)plain.ProvideValue(null);
            var withNone = (List<Primary.Models.IntEntry>)optional.ProvideValue(null);

            Assert.Equal(new int?[] { 1, 0 }, list.Select(e => e.Value));
            // Optional adds exactly one entry, the "none" entry, at the front.
            Assert.Equal(list.Count + 1, withNone.Count);
            Assert.Equal(Language.Get("Lang.None"), withNone[0].Name);
            Assert.Null(new Primary.Data.EnumExtension().ProvideValue(null));
        }
    }
}
