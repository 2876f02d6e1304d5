/// <summary>
/// Buys one of a goods the player lacks, after the player confirms the note that names its price.
/// </summary>
public static class UseORBuyGoodsByID
{
	/// <summary>
	/// The diamond price of one, from the opened goods mall, else from the goods config.
	/// </summary>
	public static string GetPriceByID(int goodsId)
	{
		protocol.PtCntGoodsMallInfo mall;
		if (GameData.instance.MallInfoList.TryGetValue(goodsId, out mall))
		{
			return mall.CurrCashPrice.ToString();
		}
		GoodsManager.GoodItem goods = GoodsManager.instance.Good_GetDictInfo(goodsId);
		return goods == null ? "0" : goods.CashPrice.ToString();
	}

	public static void BuyGoodsByID(int goodsId, string note, protocol.EnumMoneyType money)
	{
		UINoteWindow buyNote = new UINoteWindow();
		buyNote.note1 = note;
		buyNote.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
		buyNote.UINoteWindowComFirmDele = delegate
		{
			NetControl.instance.netbase.ShopBuyGoods(0, goodsId, 1, money);
		};
		UINoteWindow.instance.AddOneShowToNoteList(buyNote);
	}
}
