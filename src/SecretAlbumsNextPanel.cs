/*
 * Shows a popup preview of one secret album and lets the player unlock it with a real-money
 * purchase, gold, a set number of watched ads, or VIP. OnShow stores the album data and calls
 * RefreshPanel. RefreshPanel releases the previous image loaders, recomputes the unlocked flag,
 * binds the buttons to a fresh AlbumActionContext and sets the list size, and RenderListItem then
 * fills each picture. Every unlock route dispatches IAP_PAY_SUCCESS with the key "secret_albnums"
 * plus the album index, and OnPaySuccess parses that key back, records the unlock and refreshes.
 * The watch button is re-evaluated each second through HallManager's OneSecondTick from
 * RefreshPanel until OnHide unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DontConfuse;
using GartaZa;
using UnityEngine;

public class SecretAlbumsNextPanel : UIBase
{
	private SecretAlbumsController2 controller;

	private AlbumPayWindow ui;

	/// <summary>
	/// Set only in OnShow. RefreshPanel and both context classes dereference it, so OnShow must
	/// have run with a non-null argument first.
	/// </summary>
	private SecretAlbumEventData albumData;

	/// <summary>
	/// Parsed from albumData.Name2 on each refresh. Its indexes match the list item indexes and the
	/// positions in albumData.State.
	/// </summary>
	private List<string> pictureNames;

	/// <summary>
	/// Recomputed on every refresh. It forces item state 0, suppresses blur and allows the detail
	/// view.
	/// </summary>
	private bool isUnlocked;

	/// <summary>
	/// Splits on an ASCII comma, a full-width comma or a space, drops empty pieces and trims the
	/// rest, so "a, b，c" gives ["a","b","c"]. Null or whitespace input gives an empty list.
	/// </summary>
	public static List<string> SplitTrimmedTokens(string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return new List<string>();
		}
		return (from a in input.Split(new char[]
		{
			',',
			'，',
			' '
		}, StringSplitOptions.RemoveEmptyEntries)
		select a.Trim()).ToList<string>();
	}

	/// <summary>
	/// The payload is cast to string, so a non-string argument throws, and a suffix that is not an
	/// integer makes int.Parse throw. Other SKUs are ignored. "secret_albnums3" yields index 3. An
	/// index already in the list is not added again and UnlockSecretSuccess is not dispatched, but
	/// the tip and refresh still happen.
	/// </summary>
	private void OnPaySuccess(object a)
	{
		string text = (string)a;
		if (text.StartsWith("secret_albnums"))
		{
			int length = "secret_albnums".Length;
			int num = int.Parse(text.Substring(length, text.Length - length));
			Log2.Info("Secret_pay_success", string.Format("index================:{0}", num), true);
			if (!GameData.SecretUnlockList.Value.Contains(num))
			{
				GameData.SecretUnlockList.Value.Add(num);
				GameData.SecretUnlockList.Save();
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockSecretSuccess, null);
			}
			GameHelper.ShowTips("purchase_succ", true);
			this.RefreshPanel(null);
		}
	}

	/// <summary>
	/// When there is no cooldown entry, TryGetValue leaves secondTick at 0, so no cooldown applies.
	/// </summary>
	private void RefreshWatchButton()
	{
		int secondTick;
		GameData.SecretUnlockCd.Value.TryGetValue(this.albumData.Index, out secondTick);
		int num;
		// Once the watched count reaches AD, the button switches to its unlock state and the
		// cooldown is not checked. An album with no ad entry never takes this branch, even when AD
		// is 0.
		if (GameData.SecretUnlockADs.Value.TryGetValue(this.albumData.Index, out num) && num >= this.albumData.AD)
		{
			this.ui.btn_watch.can_buy.selectedIndex = 1;
			return;
		}
		this.ui.btn_watch.can_buy.selectedIndex = 0;
		// Example: if the cooldown ends at 1000 and now is 940, the button is disabled and shows
		// 60 seconds formatted with TimeUnit.Hour.
		if (GameHelper.GetNowTime(false) < secondTick)
		{
			this.ui.btn_watch.enabled = false;
			this.ui.btn_watch.CD.selectedIndex = 1;
			this.ui.btn_watch.watch_cd.text = GameUtils.TimeFormat(secondTick - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
			return;
		}
		this.ui.btn_watch.enabled = true;
		this.ui.btn_watch.CD.selectedIndex = 0;
	}

	public static List<string> SplitTrimmedNames(string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return new List<string>();
		}
		return (from a in input.Split(new char[]
		{
			',',
			'，',
			' '
		}, StringSplitOptions.RemoveEmptyEntries)
		select a.Trim()).ToList<string>();
	}

	protected override void ConfigureUI(UIConfig obj)
	{
		obj.packageName = "LG_secretAlbums";
		obj.assetName = "com_scAlbumPreview";
		obj.layerType = UILayer.Popup;
		obj.isNeedOpenAnim = false;
		obj.isNeedCloseAnim = false;
		obj.isNeedUIMask = true;
	}

	protected override void BindView()
	{
		// The as cast leaves ui null if baseUI is another type.
		this.ui = (this.baseUI as AlbumPayWindow);
	}

	public static List<string> SplitTokensSafe(string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return new List<string>();
		}
		return (from a in input.Split(new char[]
		{
			',',
			'，',
			' '
		}, StringSplitOptions.RemoveEmptyEntries)
		select a.Trim()).ToList<string>();
	}

	protected override void OnShow(object a)
	{
		// A null argument returns before anything is set, so the previous album data and
		// dark-through state stay as they were.
		if (a == null)
		{
			return;
		}
		// OnHide sets this back to true.
		WebviewManager.Instance.SetDarkThough(false);
		this.albumData = (SecretAlbumEventData)a;
		this.RefreshPanel(null);
		// The tracking key uses a 1-based index. PayType 2 reports under a different event group.
		string eventKey = GameEvents2.ShopEvents.secret_albums_show + (this.albumData.Index + 1);
		TrackingService.SendEvent((this.albumData.PayType == 2) ? GameEvents2.Event : GameEvents2.MaxPayEvent, eventKey, 1);
	}

	/// <summary>
	/// Clamps rather than throws. With 3 items, index 5 returns item 2 and index -1 returns item 0,
	/// and a null or empty list returns defaultValue. A State list shorter than the picture list
	/// therefore repeats its last entry.
	/// </summary>
	public static T GetSafe<T>(IList<T> list, int index, T defaultValue = default(T))
	{
		if (list == null || list.Count == 0)
		{
			return defaultValue;
		}
		if (index < 0)
		{
			return list[0];
		}
		if (index >= list.Count)
		{
			return list[list.Count - 1];
		}
		return list[index];
	}

	/// <summary>
	/// The list calls this for each index. Each item gets its own context capturing index, loader
	/// and state, so its callbacks stay tied to that picture.
	/// </summary>
	private void RenderListItem(int index, ListItemBase item)
	{
		SecretAlbumsNextPanel.AlbumItemContext context = new SecretAlbumsNextPanel.AlbumItemContext();
		context.owner = this;
		context.index = index;
		AlbumPreviewItem item2 = (AlbumPreviewItem)item;
		context.picture = (ImageLoader)item2.PicIn.GetChild("picture");
		// The Contains check keeps a loader that is rendered again from being tracked twice.
		if (!this.imageLoaders.Contains(context.picture))
		{
			this.imageLoaders.Add(context.picture);
		}
		context.state = SecretAlbumsNextPanel.GetSafe<int>(this.albumData.State, context.index, 0);
		item2.state.selectedIndex = (this.isUnlocked ? 0 : context.state);
		// Queues the loader, the picture name, a blur callback run on load, the album folder path
		// and "SecretAlbums". Nothing loads until the batch is submitted.
		ValueTuple<ImageLoader, string, Action<ImageLoadResult>, string, string> item3 = new ValueTuple<ImageLoader, string, Action<ImageLoadResult>, string, string>(context.picture, this.pictureNames[context.index], new Action<ImageLoadResult>(context.ApplyImageBlur), "SecretAlbums/" + this.albumData.Name + "/", "SecretAlbums");
		this.imageLoadTasks.Add(item3);
		ButtonUtil.SetClick(item2.btn_detail, new Action(context.OpenAlbumDetail), false, true);
		// The whole batch is submitted only when the last index renders, so loading depends on the
		// list rendering that index.
		if (context.index == this.pictureNames.Count - 1)
		{
			ImageLoader2.SetImgLoaders(this.imageLoadTasks);
		}
	}

	public static List<string> SplitStringToList(string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return new List<string>();
		}
		return (from a in input.Split(new char[]
		{
			',',
			'，',
			' '
		}, StringSplitOptions.RemoveEmptyEntries)
		select a.Trim()).ToList<string>();
	}

	/// <summary>
	/// Reverses what the refresh and rendering set up: restores dark-through, stops the per-second
	/// callback, and clears blur and textures from loaders that are not disposed.
	/// </summary>
	protected override void OnHide()
	{
		WebviewManager.Instance.SetDarkThough(true);
		SingletonUnity<GartaZa.HallManager>.Instance.OneSecondTick -= this.RefreshWatchButton;
		foreach (ImageLoader loader in this.imageLoaders)
		{
			if (loader != null && !loader.isDisposed)
			{
				if (loader.material != null)
				{
					ImageLoader2.CancelImageBlur(loader);
					loader.material = null;
				}
				if (loader.texture != null)
				{
					// Only textures with destroyMethod 0 are disposed here. Every texture
					// reference is cleared either way.
					if (loader.texture.destroyMethod == 0)
					{
						loader.texture.Dispose();
					}
					loader.texture = null;
				}
			}
		}
		this.imageLoaders.Clear();
		// Runs after the references are cleared so that the released textures are eligible for
		// unloading.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Also the BuyVip listener, which passes an argument that is ignored.
	/// </summary>
	private void RefreshPanel(object a = null)
	{
		SecretAlbumsNextPanel.AlbumActionContext context = new SecretAlbumsNextPanel.AlbumActionContext();
		context.owner = this;
		foreach (ImageLoader loader in this.imageLoaders)
		{
			if (loader != null && !loader.isDisposed)
			{
				ImageLoader2.CancelImageBlur(loader);
				if (loader.texture != null)
				{
					if (loader.texture.destroyMethod == 0)
					{
						loader.texture.Dispose();
					}
					loader.texture = null;
				}
				if (loader.material != null)
				{
					loader.material = null;
				}
			}
		}
		this.imageLoaders.Clear();
		this.imageLoadTasks.Clear();
		this.isUnlocked = GameData.SecretUnlockList.Value.Contains(this.albumData.Index);
		this.RefreshWatchButton();
		// Removing before adding leaves a single subscription however often the panel refreshes.
		SingletonUnity<GartaZa.HallManager>.Instance.OneSecondTick -= this.RefreshWatchButton;
		SingletonUnity<GartaZa.HallManager>.Instance.OneSecondTick += this.RefreshWatchButton;
		ButtonUtil.SetClick(this.ui.btn_close, new Action(this.CtrlCloseUI), false, true);
		this.ui.old_price.text = GameHelper.getPrice((decimal)this.albumData.Price);
		this.ui.btn_pay.title = GameHelper.getPrice((decimal)this.albumData.DiscountPrice);
		// isUnlocked and pictureNames must be set before numItems, because RenderListItem reads
		// both.
		this.pictureNames = SecretAlbumsNextPanel.SplitStringToList(this.albumData.Name2);
		this.ui.list.itemRenderer = new ItemRendererDelegate(this.RenderListItem);
		this.ui.list.numItems = this.pictureNames.Count;
		this.ui.pay_type.selectedIndex = (this.isUnlocked ? 3 : this.albumData.PayType);
		if (this.isUnlocked)
		{
			this.ui.pay_type.selectedIndex = 3;
		}
		else
		{
			if (this.albumData.SubscribeUnlock == 1)
			{
				this.ui.vip.selectedIndex = 1;
				if (GameHelper.GetVipLevel() > 0)
				{
					this.ui.has_vip.selectedIndex = 1;
					// With VIP active, the VIP button is moved to x 540.
					this.ui.btn_vip.x = 540f;
				}
				else
				{
					this.ui.has_vip.selectedIndex = 0;
				}
			}
			else
			{
				this.ui.vip.selectedIndex = 0;
			}
			this.ui.pay_type.selectedIndex = this.albumData.PayType;
		}
		// This key must match the prefix that OnPaySuccess strips.
		context._type = "secret_albnums" + this.albumData.Index;
		ButtonUtil.SetClick(this.ui.btn_pay, new Action(context.BuyProduct), false, true);
		this.ui.btn_gold.title = this.albumData.GoldCoins.ToString();
		ButtonUtil.SetClick(this.ui.btn_gold, new Action(context.BuyWithGold), false, true);
		// A snapshot taken at refresh time. OnVideoRewardGranted refreshes, so the next context
		// sees the new count.
		context.AdCount = GameData.SecretUnlockADs.Value.GetValueOrDefault(this.albumData.Index, 0);
		this.ui.btn_watch.ads.SetVar("ads", context.AdCount.ToString() + "/" + this.albumData.AD).FlushVars();
		ButtonUtil.SetClick(this.ui.btn_watch, new Action(context.WatchAdToUnlock), false, true);
		ButtonUtil.SetClick(this.ui.btn_vip, new Action(context.HandleVipUnlockTap), false, true);
	}

	public SecretAlbumsNextPanel(SecretAlbumsController2 controller) : base(controller)
	{
		base.uiName = "SecretAlbumsNextUI";
		this.controller = controller;
	}

	/// <summary>
	/// BuyVip triggers a refresh so the VIP controls follow the player's new level.
	/// </summary>
	protected override void RegisterListeners()
	{
		EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, new Action<object>(this.OnPaySuccess));
		EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, new Action<object>(this.RefreshPanel));
	}

	public static List<string> SplitTokensLegacy(string input)
	{
		if (string.IsNullOrWhiteSpace(input))
		{
			return new List<string>();
		}
		return (from a in input.Split(new char[]
		{
			',',
			'，',
			' '
		}, StringSplitOptions.RemoveEmptyEntries)
		select a.Trim()).ToList<string>();
	}

	protected override void UnregisterListeners()
	{
		// Removal passes new delegates for the same method and target, which compare equal under
		// .NET delegate equality.
		EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, new Action<object>(this.OnPaySuccess));
		EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, new Action<object>(this.RefreshPanel));
	}

	/// <summary>
	/// Loaders touched by rendering. Both RefreshPanel and OnHide release their blur and textures
	/// and then clear the list.
	/// </summary>
	private List<ImageLoader> imageLoaders = new List<ImageLoader>();

	/// <summary>
	/// Emptied at each refresh and refilled one entry per rendered item.
	/// </summary>
	private List<ValueTuple<ImageLoader, string, Action<ImageLoadResult>, string, string>> imageLoadTasks = new List<ValueTuple<ImageLoader, string, Action<ImageLoadResult>, string, string>>();

	/// <summary>
	/// Created fresh on each refresh and holds the purchase key and ad count that the button
	/// handlers share.
	/// </summary>
	private sealed class AlbumActionContext
	{
		public SecretAlbumsNextPanel owner;

		public string _type;

		public int AdCount;

		public Action<bool> adCallback;

		internal void WatchAdToUnlock()
		{
			// With enough ads watched, the unlock is dispatched as if paid, with no further ad.
			if (this.AdCount >= this.owner.albumData.AD)
			{
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, this._type);
				return;
			}
			// The callback is created once and then reused from adCallback.
			GameHelper.ShowVideoAd("UnlockSecretAlbums", this.adCallback ?? (this.adCallback = new Action<bool>(this.OnVideoRewardGranted)));
		}

		internal void BuyProduct()
		{
			PaymentRecord record = new PaymentRecord();
			// Converts the price to cents. A price of 4.99f gives about 498.99997, which rounds to
			// 499.
			record.amount = (int)Math.Round((double)(this.owner.albumData.DiscountPrice * 100f));
			record.Sku = this._type;
			record.currency = "USD";
			PayManager.Instance.Buy(record);
		}

		internal void OnVideoRewardGranted(bool obj)
		{
			// A false result (no reward) changes nothing.
			if (obj)
			{
				int nowTime = Convert.ToInt32(GameHelper.GetNowTime(false));
				// The cooldown end is the current time plus CD seconds, which RefreshWatchButton
				// compares against.
				GameData.SecretUnlockCd.Value[this.owner.albumData.Index] = nowTime + this.owner.albumData.CD;
				GameData.SecretUnlockCd.Save();
				// Example: a count of 2 becomes 3. If AD is 3, the next tap unlocks the album.
				int value = GameData.SecretUnlockADs.Value.GetValueOrDefault(this.owner.albumData.Index, 0) + 1;
				GameData.SecretUnlockADs.Value[this.owner.albumData.Index] = value;
				GameData.SecretUnlockADs.Save();
				string eventKey = GameEvents2.ShopEvents.secret_albums_success_ + (this.owner.albumData.Index + 1);
				TrackingService.SendEvent(GameEvents2.Event, eventKey, 1);
				this.owner.RefreshPanel(null);
			}
		}

		internal void HandleVipUnlockTap()
		{
			TrackingService.SendEvent(GameEvents2.SecretAlbums, GameEvents2.ShopEvents.secret_albums_click_ + (this.owner.albumData.Index + 1), 1);
			if (GameHelper.GetVipLevel() > 0)
			{
				// isVipUnlock is set before the dispatch so it is already true while the success
				// event is handled.
				GameHelper.isVipUnlock = true;
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, this._type);
				string eventKey = GameEvents2.ShopEvents.vip_secret_albums_unclock_ + (this.owner.albumData.Index + 1);
				TrackingService.SendEvent(GameEvents2.VipSecretAlbums, eventKey, 1);
				return;
			}
			// Without VIP, the VIP club view opens with argument 2 and nothing is unlocked.
			this.owner.UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, 2);
			TrackingService.SendEvent(GameEvents2.VipSecretAlbums, GameEvents2.ShopEvents.vip_secret_albums_unclock, 1);
		}

		internal void BuyWithGold()
		{
			// Gold is deducted before the success dispatch, and Update101 is sent afterwards so
			// listeners read the new balance.
			if (GameHelper.Get101() >= (decimal)this.owner.albumData.GoldCoins)
			{
				GameHelper.AddGold(-this.owner.albumData.GoldCoins);
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, this._type);
				string eventKey = GameEvents2.ShopEvents.secret_albums_success_ + (this.owner.albumData.Index + 1);
				TrackingService.SendEvent(GameEvents2.SecretAlbums, eventKey, 1);
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
				TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.unlock_secretAlbums_resources, 1);
				return;
			}
			// With too little gold, nothing is deducted and the gold purchase UI opens.
			GameHelper.ShowTips("no_enough_gold", true);
			this.owner.UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
		}

		public AlbumActionContext()
		{
		}
	}

	/// <summary>
	/// Per-item state captured by RenderListItem for that item's load callback and detail button.
	/// </summary>
	private sealed class AlbumItemContext
	{
		public int index;

		public ImageLoader picture;

		public SecretAlbumsNextPanel owner;

		public int state;

		/// <summary>
		/// Ignores the load result. A loader disposed before loading finishes is skipped. Blur
		/// applies only to a locked album's items with state 1, and any other case removes it.
		/// </summary>
		internal void ApplyImageBlur(ImageLoadResult result)
		{
			if (this.picture != null && !this.picture.isDisposed)
			{
				if (!this.owner.isUnlocked && this.state == 1)
				{
					ImageLoader2.SetImageBlur(this.picture);
					return;
				}
				ImageLoader2.CancelImageBlur(this.picture);
			}
		}

		/// <summary>
		/// Passes the picture name and the same folder path used for loading, so the detail view
		/// can find the image. A locked album shows a tip instead.
		/// </summary>
		internal void OpenAlbumDetail()
		{
			if (this.owner.isUnlocked)
			{
				SecretAlbumInfo obj = new SecretAlbumInfo
				{
					Name = this.owner.pictureNames[this.index],
					Name1 = "SecretAlbums/" + this.owner.albumData.Name + "/"
				};
				EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretDetailUI_Open, obj);
				return;
			}
			GameHelper.ShowTips("not_unlocked", true);
		}

		public AlbumItemContext()
		{
		}
	}
}
