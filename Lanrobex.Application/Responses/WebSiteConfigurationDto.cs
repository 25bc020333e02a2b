/*
 * Groups website settings: the environment, free-account limits for dogs and customers, monthly
 * subscription prices in euros with and without discount, the discount duration, a video URL and
 * two store URLs.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses
{
    public class WebSiteConfigurationDto
    {
        public EnvironmentEnum EnvironmentEnum { get; set; }
        public int FreeAccountMaxDogCount { get; set; }
        public int FreeAccountMaxCustomerCount { get; set; }

        public decimal ProSubscriptionNormalMonthlyPriceWithDiscountInEuro { get; set; }
        public decimal ProSubscriptionNormalMonthlyPriceWithoutDiscountInEuro { get; set; }
        public decimal ProSubscriptionMonthlyDiscountDurationInMonth { get; set; }
        public string VideoPresentationUrl { get; set; }
        public string StoreURLAndroid { get; set; }
        public string StoreURLiOS { get; set; }
    }

}
