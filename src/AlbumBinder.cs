public class AlbumBinder {
    public AlbumBinder() {
    }
    /// <summary>
    /// Maps the first set of opaque keys, each paired with the type on its line, so calling this
    /// together with BindAll makes every type reachable under two keys.
    /// </summary>
    public static void BindHashedItemsSetA() {
        PackageRegistry.SetPackageItemExtension("XKVDs4dlUELvYcoBWuc2sUoEjBMhy6MKlJs6DR3UpK4=", typeof(AlbumListWindow));
        PackageRegistry.SetPackageItemExtension("zjsUmch1tkoAIEblQtr+WLT/NHlsguCQAjke6ypDJBs=", typeof(AlbumNumbersItem));
        PackageRegistry.SetPackageItemExtension("vBwzH9Oc6NROQRIBhL3Iup3iWB2fK0FLWoOXj1fKH70=", typeof(AlbumPayWindow));
        PackageRegistry.SetPackageItemExtension("+ysoJabehBgWXysqcN8MRHBkTkjqBnuR2+fFTwRYfYM=", typeof(AlbumPreviewItem));
        PackageRegistry.SetPackageItemExtension("IVYCCFOuM53hRjL/DEfzn5tSJ/M357W9kFkCrdh7ZV4=", typeof(SecretDetailWindow));
        PackageRegistry.SetPackageItemExtension("4qcJG9qyr81Qj+urADuRxAxJ17E5ighKgRCp/VlUpSg=", typeof(AdUnlockButton));
        PackageRegistry.SetPackageItemExtension("K0hdWA2/ocSjUqLs7Cf0dAaGss9dYoVYn76ZyQmxdPs=", typeof(UnlockPayButton));
        PackageRegistry.SetPackageItemExtension("6cN/t944tkyoEw7n5xteWRs099Oi1srIwwW5TybXu/E=", typeof(AlbumPictureItem));
        PackageRegistry.SetPackageItemExtension("3acDKag9lc3PZSdKVJ1wg2A/rtS6oVkS+Lf02X5nJtA=", typeof(AlbumPictureDetailItem));
    }
    /// <summary>
    /// Second key set, with the same nine types in the same order as the first; none of its keys
    /// repeats a key from another set, so the sets can run in any order.
    /// </summary>
    public static void BindHashedItemsSetB() {
        PackageRegistry.SetPackageItemExtension("rCu/jYLgYdusB47qFRZSW2QlY6hscKCwoxIgtHbe6Qc=", typeof(AlbumListWindow));
        PackageRegistry.SetPackageItemExtension("WlWJWt6Vtdcs8jwnLU6GOIQnqVKBm107iw/pcMCsZM0=", typeof(AlbumNumbersItem));
        PackageRegistry.SetPackageItemExtension("HYeQv433fM5wjHx6NHiCVYvnME80l4W/907Oz6tEFn8=", typeof(AlbumPayWindow));
        PackageRegistry.SetPackageItemExtension("jW4Jpr3Gq4yr2uH1HuMGEoyU5Nl8FZiGAdHHPymtIys=", typeof(AlbumPreviewItem));
        PackageRegistry.SetPackageItemExtension("dfwrio/dx8P9h2YwvRWjSJi2WfxfBZC02AUc7R1sP/7=", typeof(SecretDetailWindow));
        PackageRegistry.SetPackageItemExtension("t7V/IvdAo7D9Hp3YcT7RcDGz+GxrC8s5+XTw7Deqx88=", typeof(AdUnlockButton));
        PackageRegistry.SetPackageItemExtension("QKai/xF9HAYYkRpBnioGl7E0u0pz9pKr6kYpgk+3eVI=", typeof(UnlockPayButton));
        PackageRegistry.SetPackageItemExtension("V86YypvRX7OW8VTZ8Yqazm1ZOgLvfFtJFPYVy1Sat2E=", typeof(AlbumPictureItem));
        PackageRegistry.SetPackageItemExtension("F8fp0JE8++DUB7OCori6X6taFPZ8d2Lbck+2pLyUXvw=", typeof(AlbumPictureDetailItem));
    }
    public static void BindAll() {
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99cv0e6", typeof(AlbumListWindow));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99cv0e7", typeof(AlbumNumbersItem));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99cv0eb", typeof(AlbumPayWindow));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99cv0ee", typeof(AlbumPreviewItem));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99pjnn1n", typeof(SecretDetailWindow));
        // AdUnlockButton and UnlockPayButton are registered so that AlbumPayWindow child 7 and
        // AlbumNumbersItem child 8 can be cast to these types.
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99pjnn21", typeof(AdUnlockButton));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99q9py16", typeof(UnlockPayButton));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99q9py17", typeof(AlbumPictureItem));
        PackageRegistry.SetPackageItemExtension("ui://t5s0mx99q9py1a", typeof(AlbumPictureDetailItem));
    }
    /// <summary>
    /// Third key set; a new album component needs a line here and in every other set, or a factory
    /// call that uses this set's key for it has no mapping.
    /// </summary>
    public static void BindHashedItemsSetC() {
        PackageRegistry.SetPackageItemExtension("GjIRsWNYZqnQsbv25U7I+VgUzfExMqtwZI9ZCxWMliU=", typeof(AlbumListWindow));
        PackageRegistry.SetPackageItemExtension("EZaAfriorxvCkiqjAg/fRUJ+Xg1geXzohqBM1P5alEM=", typeof(AlbumNumbersItem));
        PackageRegistry.SetPackageItemExtension("GpXkT85JQbBksS+eBwduVa8UyJYuiMWXGZj4F1vbHGc=", typeof(AlbumPayWindow));
        PackageRegistry.SetPackageItemExtension("/eeJbCqQd/g9rqmvSt3gfjL3JOqR/hSR0E02NVEpVIk=", typeof(AlbumPreviewItem));
        PackageRegistry.SetPackageItemExtension("lMumYP7TDp+vj1u/8bINL5o72SW2YrF/1kng6MdBfbG=", typeof(SecretDetailWindow));
        PackageRegistry.SetPackageItemExtension("WR8agTzA/zDNBUzBpZWyugD6fddE8dNh8qJNh2VOxVs=", typeof(AdUnlockButton));
        PackageRegistry.SetPackageItemExtension("KEQmv/vL//d5tJaw5RNZPUXh3F/Dz89nTLmPmnJ4yn4=", typeof(UnlockPayButton));
        PackageRegistry.SetPackageItemExtension("QPGZYG/yvzX7hl6PWyN730gQQoNxZZhZdb5zQTxkhAE=", typeof(AlbumPictureItem));
        PackageRegistry.SetPackageItemExtension("6hdv9Hr4zlIip2Q9cT8MKT2vUWI2RgzbWUDrsH59+JY=", typeof(AlbumPictureDetailItem));
    }
    /// <summary>
    /// Fourth key set, mirroring the other sets line for line.
    /// </summary>
    public static void BindHashedItemsSetD() {
        PackageRegistry.SetPackageItemExtension("8sEqoco9MV1aLefI2aZbPLUf+oXA5KBkDl1ChVcjQKg=", typeof(AlbumListWindow));
        PackageRegistry.SetPackageItemExtension("tkiw9o++4RzjmSJJehKZqFpnBnVkd3kNIcWTbPurBjY=", typeof(AlbumNumbersItem));
        PackageRegistry.SetPackageItemExtension("7T8SkPZkrfc93aEnwlfp/MSZK+8dy0Q+zqLVyit1ITc=", typeof(AlbumPayWindow));
        PackageRegistry.SetPackageItemExtension("kuxcO/8Isfa6DjeG1lJLytuXp2KAFhgh+9PBVI/izMg=", typeof(AlbumPreviewItem));
        PackageRegistry.SetPackageItemExtension("vGpC0prw/AwlPOJAzX1dnSrQ3jFAs2z76lzIBAUcO2o=", typeof(SecretDetailWindow));
        PackageRegistry.SetPackageItemExtension("QW7JbL11zy2a7HpL4QmNPWpE/YP0OPv9shgBwG3PdIo=", typeof(AdUnlockButton));
        PackageRegistry.SetPackageItemExtension("zV3NJfP7v+E7wPngRGubyqwCwQJg4+MJc8y6pXMOwMs=", typeof(UnlockPayButton));
        PackageRegistry.SetPackageItemExtension("d+9+hDxoSW6FG0czPxq4Rn03E2oNcirqecOxJ0EabS0=", typeof(AlbumPictureItem));
        PackageRegistry.SetPackageItemExtension("AC1pVO0WjUO5UnxEm7DJWRN0KDz6Vb0FxZMLeLciLWs=", typeof(AlbumPictureDetailItem));
    }
}
