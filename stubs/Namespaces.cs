// Stand-ins for two outside SDKs that scripts name with `using` but use nothing from: the ad
// service (ChartboostSDK) and ObveNia. Empty namespaces.
namespace ChartboostSDK { }
namespace ObveNia { }
