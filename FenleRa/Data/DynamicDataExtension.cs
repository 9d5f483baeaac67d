/*
 * Lets XAML request a data set by naming a TypeEnum member. ProvideValue builds a new
 * DynamicDataProvider carrying the Cache and Optional flags, then returns the value of the
 * provider property whose name equals that member's name.
 */
using System;
using System.Reflection;
using System.Windows.Markup;
using FenleRa.Utils;

namespace FenleRa.Data
{
    public class DynamicDataExtension : MarkupExtension
    {
        /// <summary>
        /// Lookup is by name, so a member with no provider property of exactly that name yields
        /// null.
        /// </summary>
        public enum TypeEnum
        {
            ExpressModel,
            Role,
            Organization,
            Site,
            ServiceProvider,
            ServiceType,
            ReplenishmentType,
            SortingRule,
            Price,
            TrackingNetwork,
            Currency,
            Schedule,
            ConnectedServiceProvider,
            ConnectedTrackNetwrok,
            User,
            Client,
            Action,
            Destination,
            OrderTracks,
            OrderTracksList,
            BankAccount,
            ExpressModelGroup
        }

        public TypeEnum? Type { get; set; }

        public bool Cache { get; set; } = false;
        public bool Optional { get; set; } = false;

        public DynamicDataExtension() { }

        public DynamicDataExtension(TypeEnum type)
        {
            Type = type;
        }


        /// <summary>
        /// Returns null when Type is unset, when no public property has that name, or when anything
        /// throws, including the getter itself. For example, with Type set to Role it reads the
        /// provider's Role property.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                if (Type != null)
                {
                    var provider = new DynamicDataProvider { Cache = Cache, Optional = Optional };
                    // Concatenating with an empty string turns the enum value into its member
                    // name, for example Currency.
                    var p = provider.GetType().GetProperty(Type + "");
                    if (p != null)
                    {
                        return p.GetValue(provider);
                    }

                    return null;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
