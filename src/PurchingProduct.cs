/// <summary>
/// Holds one product kind in a public field, defaulting to Cash500.
/// </summary>
public class PurchingProduct
{
    public enum WhatProduct
    {
        Cash500,
        Cash1000,
        Cash5000,
        NoAds,
        Energy,
        Levels,
        Weapons,
        Characters
    }

    public WhatProduct product;
}
