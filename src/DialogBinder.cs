using GartaZa;

public class DialogBinder
{
    /// <summary>
    /// Registers the first alternate key set, in the same class order as BindAll.
    /// </summary>
    public static void RegisterHashedItemsA()
    {
        PackageRegistry.SetPackageItemExtension("QNihBAadde90N/3A7m+T1NoDwK6VNUiwO70TmcT6HTQ=", typeof(CoinFlyEffect));
        PackageRegistry.SetPackageItemExtension("MKIwi2plOYfyfZiOBoqdWVvkWUKyDEYLj/DISIrbKno=", typeof(CoinItem));
        PackageRegistry.SetPackageItemExtension("GcmPTD8HanXJObsXnLmqsR+6PuCg24EkWyT8eZzx/RY=", typeof(CoinsControl));
    }

    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://iijr4nhsq8uc0", typeof(CoinFlyEffect));
        PackageRegistry.SetPackageItemExtension("ui://iijr4nhsq8uc1", typeof(CoinItem));
        PackageRegistry.SetPackageItemExtension("ui://iijr4nhsq8uc2", typeof(CoinsControl));
    }

    public static void RegisterHashedItemsB()
    {
        PackageRegistry.SetPackageItemExtension("0kRBOdODfdvzcV98Q4NvFaftAbxb80xh9ZCdZtmwYqo=", typeof(CoinFlyEffect));
        PackageRegistry.SetPackageItemExtension("9fmo5ph4iVnR3YLnVotQef5so5ulq2zf+N9EQ+UWAkI=", typeof(CoinItem));
        PackageRegistry.SetPackageItemExtension("D7WGSduIfS5kp+t9cGQLaUAkaG0NxgRKjMjuuDRGc7o=", typeof(CoinsControl));
    }

    public static void RegisterHashedItemsC()
    {
        PackageRegistry.SetPackageItemExtension("HnU9+lAZU3rkeXhQL27VRRcoz51K2T5Ha/AaC/DY1zw=", typeof(CoinFlyEffect));
        PackageRegistry.SetPackageItemExtension("pMN+RG22z6DrZbxhCdMstiYzhcgteQhENvWPYP9Higs=", typeof(CoinItem));
        PackageRegistry.SetPackageItemExtension("oTyra++R2GBZL7LkHd0+mMRk5bxTDw8rujoNdyduoKM=", typeof(CoinsControl));
    }
}
