// Stand-in for the billing service's Purchaser, which is not rebuilt: every purchase is answered
// unpaid and nothing is granted.
using System;

public class Purchaser
{
    public static readonly Purchaser Instance = new Purchaser();

    public void BuyProductID(int product) => Console.WriteLine("Purchaser: product " + product + " not paid, nothing granted");
}
