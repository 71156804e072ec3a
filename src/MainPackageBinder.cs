public class MainPackageBinder
{
    public MainPackageBinder()
    {
    }

    /// <summary>
    /// Every key in this list is distinct. Adding a component type means one more line pairing its
    /// key with the type, and where the class has a URL constant the key must equal it.
    /// </summary>
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlz933h61", typeof(RecordCordNewView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzcphly", typeof(GetButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzdeiw1i", typeof(LastNameView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzdeiw1j", typeof(FirstNameView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzdeiw1k", typeof(EnterEmailView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzdeiw1s", typeof(EditButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzes171x", typeof(TaskView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzfzz842", typeof(CashLevelView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzfzz843", typeof(LevelButtonView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzghqt2", typeof(RegulationView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzgismek", typeof(BroadcastView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzheqb2k", typeof(PayButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzif1eb", typeof(InfoView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzlsax1y", typeof(ConfirmButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzmeh8c", typeof(RecordCordView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzqgv24f", typeof(RankView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzqgv24k", typeof(NewRecordView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzrftfel", typeof(RedeemCodeView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlztivmee", typeof(TicketItemView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlztivmef", typeof(KicketButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlztivmeg", typeof(CodeButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzupx71p", typeof(SavingPotView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzupx71r", typeof(TopButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzupx71u", typeof(GetCashButton));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzut66d", typeof(ConfirmView));
        PackageRegistry.SetPackageItemExtension("ui://md8tkwlzw3axa", typeof(RecordView));
    }
}
