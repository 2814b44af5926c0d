/*
 * OpenStore marks products as owned and sets money to 700 before the store loads. Owning Skus[1]
 * adds 10000 on opening, owning Skus[0] hides btn1, and a purchase is refused without changing
 * money.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class StoreBillingTests
{
	static readonly string[] Skus = IntegerInApps.Instance.allSkus;

	static Play OpenStore(params string[] owned)
	{
		var play = new Play();
		GoogleIAB.ownForTest(owned);
		PlayerPrefs.SetInt("totalMoney", 700);
		return play.Load("StorePage").Wait(0.5f);
	}

	[Fact]
	public void OpeningTheStoreCreditsOwnedProductsAndPurchasesAreRefused()
	{
		var nothing = OpenStore();
		Assert.Equal(700, PlayerPrefs.GetInt("totalMoney"));
		Assert.True(nothing.Find("btn1").activeInHierarchy);
		nothing.Take();
		nothing.Tap("btn2");
		Assert.Contains("billing " + Skus[1] + " refused: unpaid", nothing.Lines);
		Assert.Equal(700, PlayerPrefs.GetInt("totalMoney"));

		OpenStore(Skus[1]);
		Assert.Equal(10700, PlayerPrefs.GetInt("totalMoney"));

		Assert.False(OpenStore(Skus[0]).Find("btn1").activeInHierarchy);
	}
}
