/// <summary>
/// Enrolls every screen's data model, screen controller, logic controller and screen type with the
/// registry returned by ModelCenter&lt;ModelKey&gt;.Instance. Each entry is reachable by a readable name
/// and by several sets of hashed keys. Every method lists its entries in the same order, so the
/// n-th line of one list pairs with the n-th line of its sibling lists. When a screen is added or
/// removed, each list of that kind needs the matching change at the same position.
/// </summary>
public static class ModuleRegistrar
{
    /// <summary>
    /// Hands AddModel one newly constructed model object per screen, each under a key from this
    /// method's own list. The rows follow the model order that AutoRegisterModel and
    /// RegisterHashedModelsSecond, Third and Fourth repeat. Each row calls new, so the object
    /// stored here under a key is a different instance from the object of the same class stored
    /// under the readable name or under another model list's key. Nothing is checked or returned.
    /// Calling the method a second time builds a fresh full set and leaves any clash with keys
    /// already present to AddModel.
    /// </summary>
    public static void RegisterHashedModelsFirst()
    {
		// Each method fetches the registry itself instead of taking it as a parameter. This lets
		// the methods run on their own and in any order, as long as ModelCenter<ModelKey>.Instance is
		// already set up when they run.
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 of each model list. AutoRegisterModel stores its own RewardAniModel under the
		// readable key "RewardAniModel", and the other three hashed model lists also open with
		// RewardAniModel. So this key, the three other opaque keys and that one readable key each
		// lead to an object of this class.
		pevent.AddModel("p6kM41+P2E86Pnz0q6oZrzzvUjdtXRPZEbXrGDTHA0Q=", new RewardAniModel());
		// Row 2 shows that a readable key and its class need not share a name: AutoRegisterModel
		// binds "GameLoginModel" to a LoginBackgroundView. To find a row's partners in the sibling
		// model lists, match its position and the class it constructs, not the spelling of any
		// key.
		pevent.AddModel("0Al/d6fbwiHdgzrzh008eYkZnZoMUpFJlTPRqqO/GnI=", new LoginBackgroundView());
		pevent.AddModel("OzcjoiqhCGAsMFnpIiBRw3lxjxopaDd+eDXidAkXfR0=", new TipsQueueModel());
		// Row 4 binds a LiveUnlockModel, and its readable partner in AutoRegisterModel is
		// "LoadingModel". The class called LoadingModel sits further down at row 37, paired with
		// "LuckyPackModel". A lookup by the readable name "LoadingModel" therefore reaches a
		// LiveUnlockModel object.
		pevent.AddModel("aci3TyqaTucRPW3b+agndeENMTIw/0jTAKUq9b+TVhQ=", new LiveUnlockModel());
		pevent.AddModel("sjuAWWgBmd8iqAns+luEzw5skvvmS+1pgORPhXBZJ30=", new MenuModel());
		pevent.AddModel("5lkpvSfNDOB0Ug+H9lvYpCBa51MBWi5nThfZhLIUb8k=", new LanguageModel());
		pevent.AddModel("gYsFoTLHqEBgsoeUPGZyJAurZBVy1HyMKsFvEPOILmA=", new NetLoadingModel());
		pevent.AddModel("40UFa1Y3cVmxpvJP05kq56S1eAavWVetD3l2cFiXTdg=", new NewTaskModel());
		pevent.AddModel("hCex9mAHzdQ5C2PL4S24kJaHbD0PJ7CK7lhb3MAAABo=", new SubPanelView());
		// Row 10 constructs a GenericModel, and its readable partner is "RewardModel". The class
		// RewardModel itself is at row 19, under "RewardboxModel". When rows are added or moved,
		// each constructor must keep its position, since position is the only thing linking this
		// key to its readable name.
		pevent.AddModel("WRrKq+g0h5znpM2k9YzL4sDl2dErD8hddicHB6vxEzg=", new GenericModel());
		pevent.AddModel("CklxxmINqGL/z1VqWQuUYo15HNsmL+5KUW00wSyA8PY=", new PettyAwardConfig());
		pevent.AddModel("kZSZqxoEgLM9d9FcuV4Da5KlejLVNxLbWyd19NjmNX8=", new ChatUnlockHandler());
		pevent.AddModel("3l/ZxXLpR4j5aJ2vXZKQ82rJL4YFviFZgr5Q8o+M21Y=", new BroadcastPanel2());
		pevent.AddModel("QVJ9WoU9+Khd8jlsmWJ+yJeBiQ63rnkgPX9Cs5lV+G0=", new AuxPanelView());
		pevent.AddModel("jUdtChU1bizQhikThbS/H0CHWg4CzZ6S2VwdBftEDwg=", new AddViewView());
		pevent.AddModel("+cvfUvVzs2ESXD0xhWWbiL8jcxH66mq/qNoxuBhoMYs=", new OpenBgModel());
		pevent.AddModel("dyAaudVtKszU+fulj20Mc8GURtfR/Q0PYR+pGkL6Sao=", new EndUIPanel());
		// Row 18 pairs LevelSuccessView with the readable "GetTaskRewardModel". The UI controller
		// lists hold a LevelSuccessController at their own row 15. Row numbers line up only within
		// one kind of list, so model row 18 tells nothing about controller row 18.
		pevent.AddModel("KrG6ZEvhs1L5pz0B7sQvO8299oQiWrp6EwtYtcMPidk=", new LevelSuccessView());
		pevent.AddModel("r1F63rOoKODg9N4pvwwgnO9uTIUExIfQ9j9RQIn+juk=", new RewardModel());
		pevent.AddModel("HWRRnUpRiCWUFqMue5G6Buq8xVXCBNXryannc1boVuI=", new PassViewModel());
		pevent.AddModel("ZfULW7qDUp7lJ/DtIFlVZYVKVc05OCcZj2bToGkUzqs=", new EggRewardSubModule());
		pevent.AddModel("wMHIhoVfS2dqJm+bE+fKcFSC7gyTiKkszvLLVK+xNNA=", new CoinDisplayData());
		pevent.AddModel("WEUtX5HP3yX+7mMSyIsFqJtjS+cmwhg3GJu4kpP3t7g=", new FirstRewardView());
		pevent.AddModel("8p9Czrlr3oWiyA2kJZdkQu0juUxmTaqVLPZG9hZMkQc=", new BuyGoldSubController());
		pevent.AddModel("NqsfKUk27jCExkRdtXMRgTd2pW89a1Kl9KyiwiXoblY=", new WheelView2());
		pevent.AddModel("NgZuenc6+LY0icefCEzguOXEvqCnIsnKWXo1nJQsC5w=", new PassUnlockModel());
		pevent.AddModel("WO4mrwWXCvx97jq0pLKcqMzp3WApza4UPKMg/AVbIgg=", new SharedUiModel());
		pevent.AddModel("fiqCWAKzxx93hYP26pUewc7Q8UyQpxAOWsAtYqSY4jH=", new SecretUnlockPage());
		pevent.AddModel("yzI2eGuCgps3j6VnqvUtJ3x6HniLeLnTuLzZFL5Q1qw=", new AdcomingView());
		pevent.AddModel("ygHttN6tO1sKNHO/BArfSuRL5fzvf5ZTeWPArqht3eY=", new HudSubView());
		pevent.AddModel("ufmdqQh5SM8+w21WBfrOrt2PMHJr2r1Ka5k7e+2Nspw=", new PersonViewModel());
		pevent.AddModel("V4wFC2w2QWoDFr0rEj9Nf5QR0Rk9anrfO1I+bj3N4bE=", new GuideViewModel());
		pevent.AddModel("END+ePTCQaZNxW9VHJE4K0y85tu7mV7sEibQGffTLDY=", new ThreeDaysGiftSubView());
		pevent.AddModel("NAwbQUDVitLQKst4+yXDqRoSIoHmBfV3cRFmzfInrno=", new RecordViewModel());
		pevent.AddModel("mDggD3b363YxFAuRzubx7GMn/+Wxq08vFqPPLm+84Kg=", new SubUnlockSubsystem());
		pevent.AddModel("e1DgwgSzMiInq1DS+WSoiyB5asonycnt6fH40ie8B3Q=", new RewardBoxSubModule());
		pevent.AddModel("M2IVfQUu6LD03L4FWn01svtEDfVSFYCxh/PZE7pf+2o=", new LoadingModel());
		pevent.AddModel("o9yelk4qhfKRudZKC8OSa7tG1+OvESEe4WP2ElTU9ZQ=", new NetworkErrorModelBase());
		pevent.AddModel("4VRhft+eY9C+G2SYPjWmw2BtWHOHF7qRun+16zRznrw=", new UnlockLevelSubView());
		pevent.AddModel("w0Fpt2IUjB3jByWUrYjfrL0zseZ8gg3JmdDEX+l4m0o=", new AlbumDetailPageLogic());
		pevent.AddModel("fKfU/czuYUzhOpCA8ibkMZ8JLQHBt0BBNJ8ekU8sM2o=", new BuySlotView());
		pevent.AddModel("a9oXBbTi387RZQRB8YzXcuuSwOBKmonEZ5PILNDP/LQ=", new SettingModel());
		pevent.AddModel("ByYVGA/ffb0pXy9csv9Qp8irprxsUx/QUFKdIRmy/gI=", new LiveSubModule());
		pevent.AddModel("aFA5y3e/YwwVArbray0RaEIgZCQoP0e0BkTHvEFco3c=", new AlbumLockState());
		// Rows 45 to 47 construct SecretDetailPage, SecretAlbumsState and SecretAlbumsPage. In
		// AutoRegisterModel the same three positions carry "SecretUnlockModel",
		// "SecretAlbumsNextModel" and "SecretDetailModel". If these three are reordered here
		// without the same move in the other model lists, each key ends up paired with another
		// screen's readable name.
		pevent.AddModel("YCsvZiRZOOpEsqfleYLuD3Y87yhY5aavLONOW/ufabd=", new SecretDetailPage());
		pevent.AddModel("Xz+OUbusw81bH4eEeS0F6s+pxwp+zNdFBpfdF5/0HeO=", new SecretAlbumsState());
		pevent.AddModel("z+9QCOal0HJCIxty/CdQXx9mH5Tozeo4TwLtanSg/nB=", new SecretAlbumsPage());
		pevent.AddModel("Sjq+qtS7Kbi66nleoDeJBzsw0c2pvXYRslRGpDp7PC4=", new UnlockTipsView());
		pevent.AddModel("IRaowozkVrLIm5lBRN0U33rkMySSMEmMxK34f3WFfj8=", new LiveDetailModel());
		pevent.AddModel("rUs8io/Ge1bZHwUOJDTM1T9mKlZHGJzwzRv+3uzWPEM=", new SignInViewModel());
		pevent.AddModel("HVmU+aCKULNo3EpyKztnj+AjQA5aKPeUrky9c8icaQM=", new SavingPotState());
		pevent.AddModel("4sLxyqDTNLQWdu1rzSnFkbRu/smVLuj1Yv9LU8zc68w=", new UnlockLevelView2());
		// Rows 38 and 53 construct NetworkErrorModelBase and NetworkErrorModel. AutoRegisterModel
		// pairs them with "NewEndModel" and "NetworkErrorTipsModel". Each is its own row with its
		// own key, so both classes are handed to AddModel as separate objects.
		pevent.AddModel("ckaQaUqc7g3ui/fjOozGhIcrv1qeoG602ftooYfg6Do=", new NetworkErrorModel());
		pevent.AddModel("iyD4h5lbRxd/8NoJNgS61TjGzKEdkC3S2NuPTjNNhQ0=", new ModuleHostView());
		pevent.AddModel("o71YGZQ/6ivjp9quxmR+1EGTaMEURxz68yWuvcz54zE=", new ChatSubsystem());
		pevent.AddModel("asxmeKygQfncob11tn8LdF26DKDlxPlcoF0mbpEsX+o=", new BuyPropPanel());
		pevent.AddModel("xKlD+f4FKKFSb+RyiqdEcxo5XxHtQkym0gnXTnnSZ68=", new ChatChooseHandler());
		pevent.AddModel("QtKxDTwSdliSa05134bS+RmzVFfNTf2BXJ0m9C3ZJ38=", new ChatNumberHandler());
		pevent.AddModel("BzUwt/Y3NwfDB3+B89bGSzfeNcZ+D+L01S+wnuuBKrg=", new UnlockLevelSubViewHolder());
		pevent.AddModel("Q89uqlYbAuF8TJTFzXuOhdfavU+kYQD3Uzvhx4aYG0E=", new ArrowTipsPanel());
		pevent.AddModel("3Mc+JGgc9RzbU0kxexwnWqErxxHE2xThznZWGjk7W+Q=", new ChoosePropLayer());
		pevent.AddModel("MVPpBjxpHLrloHNQF898NxSGJlvQCnwBs1xV8sXa4p8=", new H5ViewModel());
		// Row 63 constructs an AlbumSubsystem, which AutoRegisterModel files under
		// "ArrowGameModel". The ArrowGame stem also falls on row 63 in the UI type and UI
		// controller lists, but the ctrl lists place "ArrowGameCtrl" at row 70 because they carry
		// extra rows. A shared row number across kinds is therefore only a coincidence.
		pevent.AddModel("+GUAJzMgHTcODCwjZ8PK//kfBrIV/xMm1+dT4BQp9Qo=", new AlbumSubsystem());
		pevent.AddModel("vtRYss9VA/Np70zE3liZ75JW+abUL4r4UtlQS809I+U=", new ArrowThemeModel());
		pevent.AddModel("FyFlk2sXL6MbEkkms09Ifk5jTr0vTzaOSl9f9gS4Jiw=", new ArrowScoreModel());
		pevent.AddModel("y2esvPIGhHonVorB5mNEA5DR/WnvZbXI69ZIC7g5nmM=", new StatementViewModel());
		pevent.AddModel("7B1aTKKMi0ff05bZxHSo5hpcZTO7vT1mseTQHL14wu0=", new PersonViewInfoModel());
		pevent.AddModel("tyfVyAn4YARFtYkbz9sDdy1i8FvTa6cu4PSbvbtvimY=", new RewardMultiplierPopupView());
		pevent.AddModel("EaginZ7g3SL7Ye0FMyGX1eFZ7luIZhlLf6foFF2jSNY=", new GoldShopView());
		pevent.AddModel("KyMKJrlm2E2FzmByfaH7vlzF3GKALt6rj9Yd9/fIxVg=", new GameResultView());
		pevent.AddModel("GRfaEBdxHHqAoda6BafO3aspuJjG5VX8RF6W4kjhVbw=", new ArrowSettingModel());
		pevent.AddModel("CAhYZsfqp+uoYeHeWCOl5wg/S80QLZEzwd3LuNo6Mp8=", new ArrowGameScreen());
		// With this row the list holds 73 constructions. The other three hashed model lists and
		// AutoRegisterModel hold the same number. Comparing those totals after an edit is a quick
		// check that every model list received the matching row.
		pevent.AddModel("TBmx/U9oFsGCzO9lBHejIbmv2giVh6zbdyWk6R/vEW4=", new RedeemCodeModel());
    }

	/// <summary>
	/// Stores a newly built UI controller object under an opaque key for each screen. The rows
	/// follow the UI controller order that AutoRegisterUICtrl and RegisterHashedUICtrlsSecond,
	/// Third and Fourth repeat. That order is not the UI type order: FxWindowController is row 24
	/// here, while FxWindowUI is row 2 of the UI type lists. Each call builds new instances,
	/// separate from those the other UI controller lists pass to AddUICtrl.
	/// </summary>
	public static void RegisterHashedUICtrlsFirst()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 lines up with "RewardAniUICtrl" in AutoRegisterUICtrl. A readable controller key
		// is the screen stem plus "UICtrl", so this row's stem is RewardAni, the same stem the
		// model, ctrl and UI type lists use for their RewardAni rows.
		pevent.AddUICtrl("ES4iyxLJZHD8KzHeTp9ymAmaz9On+BiSfLQtmXc2cKw=", new RewardAniController());
		// Row 2 is LoginController, which AutoRegisterUICtrl stores under "GameLoginUICtrl". The
		// matching UI type row, "GameLoginUI" with LoginPanel, sits at row 3 of the UI type lists,
		// one place later than here.
		pevent.AddUICtrl("PNUXEW28BLIOifO2DKJnFkQFs0ZY7PoZFZBPXZvL+cU=", new LoginController());
		pevent.AddUICtrl("uoSheYdhKk2WHcQdBWGF2k0XVXKDKlRQ2v773W2mFkM=", new TipsUI());
		pevent.AddUICtrl("kC78hwDtjuLaZa86J9wUswp0EIN1h0GPMFGfiWVN4O8=", new LoadingController());
		pevent.AddUICtrl("BoCN1mX92l+Jcpgeehko/epI0/iWks0J7GxXr04EfYw=", new AdcomingController());
		pevent.AddUICtrl("hcAzp089TgyasfoD7yMUFyihnx1551l0soPq+KYrEIU=", new MenuUIManager());
		pevent.AddUICtrl("9QuYuuWBra36xl7lmMoayFhAhq1lXxKeZr/0zFJVZm4=", new LanguageUI());
		pevent.AddUICtrl("oHQN5ItaMaf08iKziHTb52khoGakYx+V+PlUJYzhWqQ=", new NetLoadingUIManager());
		pevent.AddUICtrl("YO9EI701Pf4O37lyPV8W8uMMYjG1/8o9VXfrkQULGhI=", new OpenBgController());
		pevent.AddUICtrl("l35TmC+4KjPjolfFqqxYmONhQn9+Ke9gJQfORkqs+AI=", new PrivacyPanelController());
		pevent.AddUICtrl("xKbbvwx9wyviLk0TqAWSqB5TraPJmpNuj/JyJ+rk6Tc=", new RewardUI());
		// Row 12 passes a RainPlayPanel2, even though the class name ends in Panel. The compiler
		// accepts the call only if the class converts to AddUICtrl's parameter type, so any class
		// placed in this list must meet that type, whatever its name. Its readable partner is
		// "RainPlayUICtrl".
		pevent.AddUICtrl("qVQAA9GZjGaeF51Q3Nu4IHQmJ/b+VDkpEmwvGQqbQf4=", new RainPlayPanel2());
		pevent.AddUICtrl("RRVpUwWP1oXHRwWy/UOSszpSssO88zlVG9bwZWlyWwI=", new ChoosePropController());
		pevent.AddUICtrl("1p4LxnFlG+VQoi+3T4Ysz9p837fofUFR3BQ3Lp5wG1U=", new BuyPropModule());
		// Row 15 binds LevelSuccessController, which AutoRegisterUICtrl stores as
		// "GameResultUICtrl". The next row's BuySlotController becomes "AddViewUICtrl". Anyone
		// searching by readable name should expect the GameResult stem's UI controller to be this
		// class.
		pevent.AddUICtrl("6wLcXjjLQdQ3zHMaw4IGlKkhiu2SpBpYXLnqXS3sR98=", new LevelSuccessController());
		pevent.AddUICtrl("h9rLTKrNlw46CoAbCSeOWg6jhH3lLcJH6IMBf+Hjp0s=", new BuySlotController());
		pevent.AddUICtrl("hZSS6ba56dyJfLKHI/5ONSqQT4pnyflZF4NkJ8wYLVc=", new OpenGameController());
		pevent.AddUICtrl("YzWWdZWko1S5qPNpezsj6jTMVFCUHeO7mjnSMlTCEHE=", new NewTaskController());
		pevent.AddUICtrl("T1sk7mfYoIbs+tC+1o/d22B68v/E3MJFUdraW9Jw//Y=", new GetTaskRewardController());
		pevent.AddUICtrl("mIIaIBc0glwszWSZTCTlC1v20trQEKxymN6djf1Es3s=", new RewardBoxPanelManager());
		pevent.AddUICtrl("+tolU3W9xCv3ldP2eCn4LPTP/9ueJSWI1aeIOJf1Xuc=", new PayloadingController());
		pevent.AddUICtrl("Geiecv+Rlp4xpuI6Pbb6buVwmC5E2N3VtJ1+zTWLkwI=", new FirstRewardUIController());
		pevent.AddUICtrl("N+vcj4qGLWM5Yar3QupLH60ZUyZcL6JBC8m+YRPJaaU=", new HallUI());
		// Row 24, FxWindowController, pairs with "FXWndUICtrl". The FXWnd stem is row 2 in the UI
		// type lists and row 26 in the ctrl lists. This is a concrete case of the rule that row
		// numbers can be compared only inside one kind of list.
		pevent.AddUICtrl("E98DUdlr419DNfTjLeWSyVJfHxs4baYISJuDwcjMUHA=", new FxWindowController());
		pevent.AddUICtrl("9wTkYuf5RUI18+MnOr8TJjb0DrOpTW2mOfsJPucil3c=", new SignInModule());
		// Row 26 constructs a class literally named WheelViewUICtrl, and AutoRegisterUICtrl uses
		// the readable key "WheelViewUICtrl" for it. That key is only string data, so sharing text
		// with the class name has no effect on which type the constructor call resolves to.
		pevent.AddUICtrl("5YTrKQAv4VkZ3eZFiX7NiYdditO9nMaqlz4p7O8HWxM=", new WheelViewUICtrl());
		pevent.AddUICtrl("XGxCttPqJQcStZnMZygcui2AtomXw7pIvkGSwgb1aRI=", new PassViewController());
		pevent.AddUICtrl("gdLoHTwXtZ04g8AHAvpCbiFuvm9Q0XuYsvn4kVdiAB0=", new PassUnlockController());
		pevent.AddUICtrl("S4dKlD//fhbKGVATA7JFw/8joJg2+sGwV1BrQh8kRdU=", new BuyGoldManager());
		pevent.AddUICtrl("gqO7e6+uLyLvqKQ3gGiV/7Q0kjPCaOdRxpo975Q796Y=", new MailPanelController());
		pevent.AddUICtrl("03uQYPfKE1D0fqiNVYkv77prjuqREhMau2q0FXBAjrQ=", new PersonViewController());
		pevent.AddUICtrl("sP5kBdc1COkgQT9Ev1n8PWpONCitDBTBZ3akjRb+37Q=", new GuideViewPanelManager());
		pevent.AddUICtrl("7/TdViUpF4VjpMpP0s9bYW13qiILZQej6qKdYJB60yI=", new TipsViewModule());
		// Rows 34 to 37 hold the four Secret controllers. SecretAlbumsController2, at row 36,
		// corresponds to "SecretAlbumsNextUICtrl", and the UI type for that stem is
		// SecretAlbumsNextPanel. Keeping the plain and the 2-suffixed controllers in this order
		// keeps each paired with its readable name.
		pevent.AddUICtrl("YYaMpyglW3J0a2GCMlIvgJqIF93JayfJ6Dueu2j81Mw=", new SecretAlbumsController());
		pevent.AddUICtrl("0aifK0vF8FuzgajwuZ6kGtBRNH8cRN0y4lurUluNnH5=", new SecretUnlockController());
		pevent.AddUICtrl("utw3mtanHIpeVz7q0U3q7thGz4Zxpoyc2UllsbOhjss=", new SecretAlbumsController2());
		pevent.AddUICtrl("tG1ak4mWWudgim4F8pTBqJ/qa/FPLe0WJ0sHeHPh10r=", new SecretDetailController());
		pevent.AddUICtrl("yHM1ZKwmJxL2w5y2t4im9XbQ0sQ2mwWFX4xzLATCyn4=", new RecordViewController());
		pevent.AddUICtrl("4zI8gq5v6LnHWPwBklddx/TMFnGYEoYsbbAEH7L6DTM=", new ThreeDaysGiftModule());
		pevent.AddUICtrl("+R7ThEskRgfoGf3dngTzBy+sODisWebQrA8U/mrIBsw=", new RewardMultiplierPopupManager());
		pevent.AddUICtrl("S8kIdITYfNCFD4h+FamOabz88AbB1IegNwLYOw9HnB8=", new LuckyPackController());
		pevent.AddUICtrl("EjCS1fx/g1YwZ7Kc0Ge6A4GqQW3YAAt2QWg8gQBAwD4=", new EndUIController());
		pevent.AddUICtrl("cmls5Be4bT14mdZaIerQz0jVumUFL0cRJRuUk0ICVvA=", new UnlockLevelModule());
		pevent.AddUICtrl("p3QqZ/vV7Mk8BPQ+KrBUV5hsOCuFWzhDIVq/+yTZ+nY=", new AlbumController());
		pevent.AddUICtrl("Q+azrMBo1HLp8SgBOgjndMY8+9XJKmpLPOZFoBbwpGM=", new AlbumDetailUI());
		pevent.AddUICtrl("CX76RP2nly+YxkKUMjYIGHJKNOfdJawZe2dw2SMzXPg=", new LiveUIController());
		pevent.AddUICtrl("TMX4vA6jdx6lzD0D6NYYBt4tLsu7vYXk0uHIlje9DGQ=", new LiveDetailUIController());
		pevent.AddUICtrl("aklHbT5MCs/TFUEQ56gwpU5q+vYFkD2PPxPqLNrg5+g=", new VipClubController());
		pevent.AddUICtrl("wNiZno6rx5IiXvele3T8KbEjSM3CFV/ZDLcuKmHd9fI=", new LiveUnlockController());
		pevent.AddUICtrl("LllQDg+RFqOiaNOnmJcUyhbBe7eYGiWqeb+S1nycMEQ=", new SubUnlockUIController());
		pevent.AddUICtrl("aAV3ISTtGR8MpCpaQrhBdaNjFKBiPVoUNKWVUP9AJgY=", new AlbumLockController());
		pevent.AddUICtrl("N48+kyDypiinXKvz78powH4dMhiIkOIrqmLtfljJH8s=", new UnlockTipsController());
		pevent.AddUICtrl("fiQis3qtVLG96/gGkmYkaT3U0uINDn2nrRPovQQn0N4=", new NetworkErrorTipsUIManager());
		pevent.AddUICtrl("PN91y6i1RtDIgFqdl9uYRD6DQYP3Pb5vpnsGZ8SXrZY=", new GoldRewardPanelManager());
		// Rows 55 to 58 hold the chat controllers in the order choose, main, number, unlock. The
		// UI type lists use the same order for the Chat stems, and also at rows 55 to 58, so a
		// chat row edited here has its UI type partner at the same number.
		pevent.AddUICtrl("GhrJs/BYwYeOARmMs98Q0XqkfoDlTef/IQUkLK/fDDE=", new ChatChooseModule());
		pevent.AddUICtrl("08SDfBLlU+XCuvT1IzG8xms07CAYLLDMM8qS6jOU2K4=", new ChatUIModule());
		pevent.AddUICtrl("9ei57lyTv5VQmb4rWPHc70lewXrz7BinE7dJR1JpsS0=", new ChatNumberModule());
		pevent.AddUICtrl("4UYAOnfOatd1Vs9/bYVzQu2iodXTXrsJ0BLapUp3Quc=", new ChatUnlockModule());
		pevent.AddUICtrl("55FKEvCheHvz6gScHJk5jkMGWrDH21qCi/dqZfPFjf4=", new UnlockLevelController());
		pevent.AddUICtrl("FOeX2zphUUwqJuLpWh7sN9hMYUMdkR8LN8eH+TcShy4=", new BroadcastModule());
		pevent.AddUICtrl("XAaINAFeU+K1DYah+XEobAoyjadjSeGCyIyjc9lXFBc=", new EggViewModule());
		pevent.AddUICtrl("nrOMVJa3NXr4f44PC34Rxp8a7wSF38sSJAZsdLrgCF4=", new H5PanelManager());
		pevent.AddUICtrl("+W8CReTU1lP8E6/ku9F3Snrd075oD5K/6HkvkEvBvxc=", new ArrowGameBridge());
		pevent.AddUICtrl("di8VnHvM4ctEnAdyMOZXUo8i+t0MSvXq3ENda6RGBzs=", new ArrowThemeModule());
		pevent.AddUICtrl("U5dui7zbzq77CHrMByCOAiLcACjH4gssOiu/N292Jv4=", new ArrowTipsModule());
		pevent.AddUICtrl("lMwemXjLlrRTS+EEzynivLVaSchF33RxjEJRkBuXP4Q=", new StatementModule());
		pevent.AddUICtrl("4Xs4OwH1iVZFTNV7AAZcEEgCghQtXrm1V60MNnoGmLw=", new PettyAwardUIController());
		pevent.AddUICtrl("C1wiU/Gnu7/R8oL4CfhwheVARxkUK1eDwoLjVOhT3D8=", new SavingPotController());
		pevent.AddUICtrl("tBlvo+QIH6FHwkI628GrXj2HUDm+fqfgBZ6RbsNn130=", new MakeupConfirmUIManager());
		pevent.AddUICtrl("FkND74jMod0hpdJR6ByoAdeEFmEDo4A2co+eRXaw3eA=", new GameAgainController());
		pevent.AddUICtrl("68Ukl3281nHmchcYrFX36faQlz5Qdnpywwx9+S5bZnE=", new ArrowSettingModule());
		pevent.AddUICtrl("yPJmI/cQgxqupXqQjGeKHJe0TuYZn490SrLTcD7dQ4o=", new ArrowGameResultModule());
		// Row 73 closes the list. Every UI controller list and both UI type lists have 73 rows,
		// though the two kinds order their rows differently.
		pevent.AddUICtrl("DKZQuu/U8eUMfJCq++nmXIJhYXkNf1gpYvHYRTwS3NE=", new RedeemCodeController());
    }

	/// <summary>
	/// Registers a Type for each readable UI name, formed as the screen stem plus "UI". AddUIType
	/// receives a type description, so this method constructs no objects. The row order is its own:
	/// RewardAni first, then FXWnd, then GameLogin. That differs from the model and controller
	/// orders. RegisterHashedUITypes mirrors this order with opaque keys.
	/// </summary>
	public static void AutoRegisterUIType()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 pairs "RewardAniUI" with typeof(RewardAniUI), and RegisterHashedUITypes opens with
		// the same type. A typeof operand is resolved at compile time, so renaming or removing the
		// class breaks the build here, not a later lookup.
		pevent.AddUIType("RewardAniUI", typeof(RewardAniUI));
		pevent.AddUIType("FXWndUI", typeof(FxWindowUI));
		pevent.AddUIType("GameLoginUI", typeof(LoginPanel));
		pevent.AddUIType("JoastUI", typeof(TipsView));
		// Row 5 pairs "LoadingUI" with LoadingView3. The numeric suffix is part of the class name
		// the compiler resolves. Switching to a different loading view class means changing this
		// typeof and the row 5 typeof in RegisterHashedUITypes together.
		pevent.AddUIType("LoadingUI", typeof(LoadingView3));
		pevent.AddUIType("MenuUI", typeof(MenuView));
		pevent.AddUIType("LanguageViewUI", typeof(LanguageView));
		pevent.AddUIType("NetLoadingUI", typeof(NetLoadingView));
		pevent.AddUIType("OpenBgUI", typeof(OpenBgPanel));
		pevent.AddUIType("PrivacyUI", typeof(PrivacyPanel));
		pevent.AddUIType("RewardUI", typeof(RewardPanel));
		pevent.AddUIType("RainPlayUI", typeof(RainPlayPanel));
		pevent.AddUIType("ChoosePropUI", typeof(ChoosePropPanel));
		// Row 14 uses the same text for key and type, "BuyPropUI" and BuyPropUI. Row 14 of the UI
		// controller lists is a BuyPropModule stored under "BuyPropUICtrl". To the compiler the
		// string and the typeof operand are unrelated; only the typeof decides which class is
		// registered.
		pevent.AddUIType("BuyPropUI", typeof(BuyPropUI));
		pevent.AddUIType("AdcomingUI", typeof(AdcomingPanel));
		pevent.AddUIType("GameResultUI", typeof(GameResultPanel));
		pevent.AddUIType("AddViewUI", typeof(AddViewPanel));
		pevent.AddUIType("OpenGameUI", typeof(OpenGamePanel));
		pevent.AddUIType("NewTaskUI", typeof(NewTaskUI));
		pevent.AddUIType("GetTaskRewardUI", typeof(GetTaskRewardView));
		pevent.AddUIType("RewardboxUI", typeof(RewardBoxPanel));
		pevent.AddUIType("PayloadingUI", typeof(PayloadingPanel));
		pevent.AddUIType("FirstRewardUI", typeof(FirstRewardUI));
		// Row 24 maps "HallUI" to HallPanel. A class named HallUI also exists, but
		// AutoRegisterUICtrl constructs it as the controller under "HallUICtrl". The string
		// "HallUI" and the class HallUI therefore end up in different kinds of entry.
		pevent.AddUIType("HallUI", typeof(HallPanel));
		pevent.AddUIType("SignInViewUI", typeof(SignInView));
		pevent.AddUIType("WheelViewUI", typeof(WheelViewUI));
		pevent.AddUIType("PassViewUI", typeof(PassViewPanel));
		pevent.AddUIType("PassunlockUI", typeof(PassUnlockPanel));
		pevent.AddUIType("BuygoldUI", typeof(BuyGoldPanel2));
		pevent.AddUIType("MailViewUI", typeof(MailViewPanel));
		pevent.AddUIType("PersonViewUI", typeof(PersonMenuPanel));
		pevent.AddUIType("GuideViewUI", typeof(GuideViewPanel));
		pevent.AddUIType("TipsViewUI", typeof(TipsView2));
		pevent.AddUIType("RecordViewUI", typeof(RecordViewPanel));
		pevent.AddUIType("ThreeDaysGiftUI", typeof(ThreeDaysGiftUI));
		pevent.AddUIType("RewardMulNewUI", typeof(RewardMultiplierPopup));
		pevent.AddUIType("LuckyPackUI", typeof(PackPopup));
		pevent.AddUIType("SecretAlbumsUI", typeof(SecretAlbumsPanel));
		pevent.AddUIType("SecretUnlockUI", typeof(SecretUnlockPanel));
		pevent.AddUIType("SecretAlbumsNextUI", typeof(SecretAlbumsNextPanel));
		pevent.AddUIType("SecretDetailUI", typeof(SecretDetailPanel));
		// Row 42 maps "NewEndUI" to LevelEndPanel. The same NewEnd stem appears as "NewEndUICtrl"
		// with an EndUIController and as "NewEndModel" with a NetworkErrorModelBase, so the
		// classes under one stem share no common name.
		pevent.AddUIType("NewEndUI", typeof(LevelEndPanel));
		pevent.AddUIType("UnlockLevelUI", typeof(UnlockLevelView));
		// Row 44 spells its key "AlubumUI". The sibling lists spell the stem the same way, as
		// "AlubumUICtrl", "AlubumCtrl" and "AlubumModel". A lookup must use this exact spelling,
		// and changing it in one list alone would leave the stems unmatched.
		pevent.AddUIType("AlubumUI", typeof(LevelAlbumPanel));
		pevent.AddUIType("AlbumDetailUI", typeof(AlbumDetailDialog));
		pevent.AddUIType("LiveUI", typeof(LiveListPanel));
		pevent.AddUIType("LiveDetailUI", typeof(LiveDetailPanel));
		pevent.AddUIType("VipClubViewUI", typeof(VipClubPanel));
		pevent.AddUIType("LiveUnlockUI", typeof(LiveUnlockView2));
		pevent.AddUIType("SubUnlockUI", typeof(SubUnlockUI));
		pevent.AddUIType("ScAlbumLockUI", typeof(AlbumLockPanel));
		pevent.AddUIType("UnlockTipsUI", typeof(UnlockTipsPanel));
		pevent.AddUIType("NetworkErrorTipsUI", typeof(NetworkErrorTipsView));
		pevent.AddUIType("GoldRewardUI", typeof(GoldRewardPanel));
		pevent.AddUIType("ChatChooseUI", typeof(ChatChooseUI));
		// Row 56 maps "ChatUI" to ChatUIController, although that class name ends in Controller.
		// The UI controller stored under "ChatUICtrl" is a different class, ChatUIModule. Only the
		// kind of list a row sits in, not the class suffix, shows whether a class serves as a UI
		// type or as a controller.
		pevent.AddUIType("ChatUI", typeof(ChatUIController));
		pevent.AddUIType("ChatNumberUI", typeof(ChatNumberUI));
		pevent.AddUIType("ChatUnlockUI", typeof(ChatUnlockUI));
		pevent.AddUIType("UnlockLevelNewUI", typeof(UnlockLevelNewPanel));
		pevent.AddUIType("BroadcastUI", typeof(BroadcastUI));
		pevent.AddUIType("EggViewUI", typeof(EggRewardPanel2));
		pevent.AddUIType("H5UI", typeof(H5Panel));
		// The name is qualified with GartaZa because the readable key "ArrowGameUI" and the type
		// name are the same text. Qualifying it points typeof at that namespace's class.
		pevent.AddUIType("ArrowGameUI", typeof(GartaZa.ArrowGameUI));
		// Row 64, just after the qualified ArrowGameUI row, returns to plain type names. Across
		// the kinds, the ArrowTheme stem uses ArrowThemeView as UI type, ArrowThemeModule as UI
		// controller, ArrowThemeManager as ctrl and ArrowThemeModel as model.
		pevent.AddUIType("ArrowThemeUI", typeof(ArrowThemeView));
		pevent.AddUIType("ArrowTipsUI", typeof(ArrowTipsUI));
		pevent.AddUIType("StatementViewUI", typeof(StatementView));
		pevent.AddUIType("PettyAwardUI", typeof(PettyAwardPanel));
		// Row 68 spells the key "SaveingPotUI" while the type is SavingPotPanel. The sibling lists
		// use the same "SaveingPot" spelling in "SaveingPotUICtrl", "SaveingPotCtrl" and
		// "SaveingPotModel", so every lookup must repeat it.
		pevent.AddUIType("SaveingPotUI", typeof(SavingPotPanel));
		pevent.AddUIType("MakeupConfirmUI", typeof(MakeupConfirmPanel));
		pevent.AddUIType("GameAgainUI", typeof(GameAgainPanel));
		pevent.AddUIType("ArrowSettingUI", typeof(ArrowSettingView));
		pevent.AddUIType("ArrowGameResultUI", typeof(ArrowGameResultUI));
		// Row 73 closes the list with RedeemCodePanel. Counting the qualified ArrowGameUI row, the
		// list has 73 rows, as RegisterHashedUITypes does, the same length as the UI controller
		// lists though not the same order.
		pevent.AddUIType("RedeemCodeUI", typeof(RedeemCodePanel));
	}

	/// <summary>
	/// Adds a second, separate set of opaque model keys, row for row in the same class order as the
	/// first list, and each row again constructs its own object. Once all four hashed model methods
	/// and AutoRegisterModel have run, AddModel has received five separate RewardAniModel objects,
	/// one from each list.
	/// </summary>
	public static void RegisterHashedModelsSecond()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 again constructs a RewardAniModel, the second of the five the model lists create
		// for this stem. They are separate objects, so which one a caller gets depends only on the
		// key it looks up.
		pevent.AddModel("xZgnN5vXd6TX9v12HTGKNoMQXlfS3McK2POAMHuxrzs=", new RewardAniModel());
		pevent.AddModel("QOZ19kBPkXToUptFRbSao2nczO/hRCPo0R1fqFdHKSY=", new LoginBackgroundView());
		pevent.AddModel("R8E2N7yT9TN+6m9/QYLEJFjcxp7kv1n7w4wlI/DpHaA=", new TipsQueueModel());
		pevent.AddModel("KXX9g35j59XnmXD31aOnTlg6UHqAikGIaDpzL27SQ5U=", new LiveUnlockModel());
		pevent.AddModel("zc5WzIVBpvT08bdLTmImH+TWyrWYoh+eM3UbRPC4ZhU=", new MenuModel());
		pevent.AddModel("VdsqBkzbyReUXIWP0/U5BRNUSpgHjfwqr7iYDyVhBDw=", new LanguageModel());
		pevent.AddModel("iqL1czgf0gkMsyA8HY/KPTwVMJxtzg3I3v9XlEK68TM=", new NetLoadingModel());
		pevent.AddModel("V0kFMQDFzfSBQItUbb8NH+1b0xAxaM67lS2UOMg+x1I=", new NewTaskModel());
		pevent.AddModel("we3l04qZPXZIPBosQrhaH/I4pubm4QHvekmc0jCVK0M=", new SubPanelView());
		pevent.AddModel("eTmSf9o5lFQeXcj1TaJ43NN1RZCX4Wvg6/VYQPxqRbI=", new GenericModel());
		pevent.AddModel("ENezCSXaRLmjUciJGAyi2NG//7pPm6uYzbGU5OBUV7M=", new PettyAwardConfig());
		pevent.AddModel("FxXkdu5vtvgwjOxFGOLI31OAbzxrimN1Kxo7c0Zg2E8=", new ChatUnlockHandler());
		pevent.AddModel("+RRxAygs6WIJBorDrmV/6+m0kWDkGkiMsm9K0zNCsdA=", new BroadcastPanel2());
		pevent.AddModel("tJ1LBHHEtyeWDTNkAKDGxZtQipLOeGrezORRuOEVLsY=", new AuxPanelView());
		pevent.AddModel("VbkOEBp7eiX9acnX5+OMEqiEOOO4HwE7M2w4jHP+RYA=", new AddViewView());
		pevent.AddModel("3m0PR5G1qyDVZZRlrpL36Fg+D13dSg01t9PdrULtsf4=", new OpenBgModel());
		pevent.AddModel("I0j4edREgPPYGA1TipyMoHVPNDTv56OTYNmQvdj+3eg=", new EndUIPanel());
		pevent.AddModel("s5ZBZpp+FBO+HIXFPbmrGkY8OPO5fA88pWQZ+rTDGtk=", new LevelSuccessView());
		pevent.AddModel("OiWg81smBvY7IHbSYt5Wpi51d5zG6i43hwXANWUZX/s=", new RewardModel());
		pevent.AddModel("AauKGBm3vx82QbiYBTzZxw5yzD5LfhJQ9mhsVWbQkSE=", new PassViewModel());
		pevent.AddModel("wXvQtlM+jXe1V2WFMZYxSiv5J/JNIK+DmTohsEpquWY=", new EggRewardSubModule());
		pevent.AddModel("r5bWimsjc8/lVYn0GI0eXzchKmyon9ShzE0dGRzcLEs=", new CoinDisplayData());
		pevent.AddModel("nf/Vmr+m3wiFWAz4lrpqCxvCeCk/TL0QwjW9HQZaswg=", new FirstRewardView());
		pevent.AddModel("KD1XGbeEn5BCIedPktwKEeMR/lpkAwtQQcXYiujBAis=", new BuyGoldSubController());
		pevent.AddModel("pQTPWWNQU5ci5+YdZW595iqsOfRbWKQlMQbX8qsVp4A=", new WheelView2());
		pevent.AddModel("H7uqjgyxrpK+Zzh8HO3q00fxYDyHDc9MX6knXHlh6w0=", new PassUnlockModel());
		pevent.AddModel("P2b9qsPv2Xj+pjX0ICgIQxsDqrm0a/gS7F0uYolRGV0=", new SharedUiModel());
		pevent.AddModel("eyv2qkHGZIlT3e2n01zhD7OeUPT4IXeCpqs+RbN250b=", new SecretUnlockPage());
		pevent.AddModel("jdh49exTU9vzUqHMLBc6ETH3waUQpKZK0mdHBIKqlqE=", new AdcomingView());
		pevent.AddModel("+JFT/2I2Sk2QZYFkj4unVrGtNMm0SpzpMi4jhAtPWUk=", new HudSubView());
		pevent.AddModel("u//UmsQ7rvqscxSrIkG6Rr/xUtV2zO2u9WrMNBPGQkE=", new PersonViewModel());
		pevent.AddModel("DDiokLcNknb+OR1ANfHG8HPdxBn8hNPuEialWW565+Y=", new GuideViewModel());
		pevent.AddModel("MdOf6pkqj7Je29c8r6x4BKPbwTYBKESHZLl9kGg4B4M=", new ThreeDaysGiftSubView());
		pevent.AddModel("UjcPYVHbV0hNEbsgrJY/Zq2gtpO5sOQIjxeF363+SiY=", new RecordViewModel());
		pevent.AddModel("1FPqeJwXsseDeOjwbSPaznoX4seCdMmhUgfROlV4m04=", new SubUnlockSubsystem());
		pevent.AddModel("xpVMWazGyZbt7hBAyPSabDy3ZJUcg6NgiUgllUV3cQo=", new RewardBoxSubModule());
		pevent.AddModel("3Zkp2NaBIrNNS9mUY4jZXmxl/p4TBTJD8ezPY6E0UXU=", new LoadingModel());
		pevent.AddModel("fAVjLsrClbqVsUfRqQ78AG/HKd950/fYZ+Xm6rK+Ehk=", new NetworkErrorModelBase());
		pevent.AddModel("+WQYXiWrk6nPQwhivWGa4vDO9NkKcfyoDorH5durCNY=", new UnlockLevelSubView());
		// Rows 40 and 41 construct AlbumDetailPageLogic and BuySlotView, which AutoRegisterModel
		// files under "AlubumModel" and "AlbumDetailModel". The class names here do not match the
		// album stems they serve, so position is the only reliable guide.
		pevent.AddModel("ni7XRfad28QzfxA1ypQbBUsE+ePKOA6IZ29Qm+OuziM=", new AlbumDetailPageLogic());
		pevent.AddModel("OzLEj4pU7FLzL6WLYcfdeW/BmdexJAxlH07dhkw/4IU=", new BuySlotView());
		pevent.AddModel("sOz6mNCMe/YXp/Cak4MmoJLWLCIU9nEWJl9wO3dlBbM=", new SettingModel());
		pevent.AddModel("TyDadcxFqeJGor8KNHHSmyg99HYTvnC6euNycRw/f7E=", new LiveSubModule());
		pevent.AddModel("oTxLcqix00wtSdtyNmfitIzUEjlxj5+RsCD66dM4xgY=", new AlbumLockState());
		pevent.AddModel("Iw0n5oZo79uniDzB5m1TYyY74YwvAUFPyqiDaUrnwVT=", new SecretDetailPage());
		pevent.AddModel("gtBOTW1wcujmx9/HTjIrhv7q6BQKwblgcOJwjJ2rsZ2=", new SecretAlbumsState());
		pevent.AddModel("L1ZPBN2eEKMge7qRyfpUrbcA7uUWSh7M/YAocSXzfbG=", new SecretAlbumsPage());
		pevent.AddModel("20+a8Y6hA0LR0uecGEdnVoqTYI+A737MtEMQPf9shgw=", new UnlockTipsView());
		pevent.AddModel("KfC1JtzaOGkLqP8vewPrtAoEHv3B/vXs0c08S5HFQmQ=", new LiveDetailModel());
		pevent.AddModel("TNpyJ5JBeq9a9oPX8E9RsVdbM/tOiEoq+slUDp3t2EY=", new SignInViewModel());
		pevent.AddModel("ZZrjoJDDIsiKbqLKex77gnyL8zWSRxXDj0gtyOxrEmw=", new SavingPotState());
		pevent.AddModel("HjxxVWuwIJM5anHg5n+u3M3SkRH5orQehCAQSJZZ3B4=", new UnlockLevelView2());
		pevent.AddModel("XDWsP6ymFsxqYPsn1TXdD5lQ+hrZAHN7iFPQS5/Y/OA=", new NetworkErrorModel());
		pevent.AddModel("jlKDsNNvMCe7xaeZp4xITkMBrkZewURcwjC2WNXLLZI=", new ModuleHostView());
		pevent.AddModel("YxuYg7IsPCkg018UWdnU+wuBCJ4ptoHNDSftornXUfA=", new ChatSubsystem());
		pevent.AddModel("mBQ2jPPFnBbEhSWLYTAC6Vy7TVPCjmismct1ij6ZcEk=", new BuyPropPanel());
		pevent.AddModel("gW97RKNIB0Xl8tmkkfZr3SQERv6J/i0JrInyKFAS1ys=", new ChatChooseHandler());
		pevent.AddModel("FNsJ8rW+RRSzB27QtcQbomCYZTpTcr+DQXKXGVXf9dI=", new ChatNumberHandler());
		pevent.AddModel("Gq6Pte14J2W+MUqCj11T525Qx7isndeiG4axQiYsvtM=", new UnlockLevelSubViewHolder());
		pevent.AddModel("Epu2BzVltOhw/3shJz3z5B6wqwQYPSZ81uyZZ8fkP5I=", new ArrowTipsPanel());
		pevent.AddModel("c3Zw86dLsgib30esIbZ63pLMJHaAubvUdTkxSMtNIIs=", new ChoosePropLayer());
		pevent.AddModel("wOmusM0APdL9o2g59XlbIHK71PrAyBK5u5t+bRpqPE0=", new H5ViewModel());
		pevent.AddModel("vrzrOAfJEJKPUXncUIHf+94R1RB5Jcr41/X1MoHPuJM=", new AlbumSubsystem());
		pevent.AddModel("Zht7OI4iGKiqQmtvTjVoObyCjwmULNSY8vJhEtTeEL8=", new ArrowThemeModel());
		pevent.AddModel("mOZ2NQambbv4LWU2ulqqooy7dv9Arv46RuJGm8EG1Mw=", new ArrowScoreModel());
		pevent.AddModel("MqzWaL4yMhUV1BBmxp7el0i/hRhoEH/p5zzvJGDS+fI=", new StatementViewModel());
		pevent.AddModel("WZkEDYRB41qIYOlrnpdzpwSvUgKAu2MhLeyAgkIOtUM=", new PersonViewInfoModel());
		pevent.AddModel("2h4NLJnQEgfbK5AIJxNLT8hHH7B/9nKdNuPgl8BgGHo=", new RewardMultiplierPopupView());
		pevent.AddModel("qqaQf4lGDTScSydVK1v6GaAwuvruBMPjrHD2tu97Rns=", new GoldShopView());
		pevent.AddModel("EhVdgILMxYE66xQ0zxxy2ujH95CmHYym4q3TGU9XRCE=", new GameResultView());
		pevent.AddModel("BKxCFf15ltRrOMAC744Uj/0czSiEttT1ibed1firMeI=", new ArrowSettingModel());
		pevent.AddModel("p/MvI9pc3G8wIiRtXYm2VJlDHDOJHJ1O102MRtzB278=", new ArrowGameScreen());
		// Row 73, RedeemCodeModel, ends this list at the same length as the first model list. A
		// new screen's model row must land at the same position here as in the other model lists.
		pevent.AddModel("B91b/F7wtaE/XvhhkWeXAAFJPLWP/lmLVuFMjdCWk24=", new RedeemCodeModel());
    }

	/// <summary>
	/// Stores a freshly constructed ctrl object under an opaque key for each row, in the ctrl order
	/// shared with AutoRegisterCtrl and RegisterHashedCtrlsSecond, Third and Fourth. This list runs
	/// to 80 rows, seven more than the other kinds. One row, PreferencesDataReadyCtrl, has no
	/// partner in the model, UI type or UI controller lists. The other six repeat classes already
	/// constructed earlier in the list.
	/// </summary>
	public static void RegisterHashedCtrlsFirst()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		pevent.AddCtrl("ZiNd8q9Zq6yI8fmMQwYEhiuo42vQ/7VylWlWYkmikaQ=", new RewardAniManager());
		pevent.AddCtrl("66UgZxN44As/EAdSb4kjyd7xR/d9T/RnbepdRQNIYuY=", new LoginBackgroundHost());
		pevent.AddCtrl("YFWgneWcc7PI1yu/92MDDEWNhFdbmiecsLn6KBqaCPc=", new HallModule());
		pevent.AddCtrl("riDxGuiF40J+lC6lIzRvCudQ/3bECorGLgTtLKFKmC4=", new LiveUnlockModule());
		pevent.AddCtrl("zzQR1nHoI8CpQtnHa4F4fEnvQcqakjOjlirs5Ji2oDQ=", new MakeupConfirmService());
		pevent.AddCtrl("+wDV7iOYmP8sP8yBMcNbrItw4rIIzZM9AW5ARvs/KPM=", new LanguageModule());
		pevent.AddCtrl("oqTLa6uKWbFWQp1bxbFx0s9AWCfU7SwubJjstFdSA+w=", new AdcomingModule());
		pevent.AddCtrl("F9nfjfjwAAEXMVvFMDh3UP1ud7rnAB+0eJ3+Ep2kWgQ=", new MenuPrivateService());
		pevent.AddCtrl("PrBE7NLk2d8/Vg+jkmb9NCCct+jbSQUWuioUW/LtZHM=", new NewTaskManager());
		pevent.AddCtrl("1laHf/SKfhmVl3uQ8XsiEp/J8gDtcSn1qy4yp8997VE=", new PayModule());
		pevent.AddCtrl("8pzMO99+QJYenlNDznQkPggCvCj7Y4VlLZHUxljXShc=", new GenericModuleHost());
		// Row 12, PreferencesDataReadyCtrl, is the row with no model, UI type or UI controller
		// partner. The ctrl order also moves Adcoming up to row 7. As a result RainPlayCtrl is row
		// 13 while RainPlayModel is row 11.
		pevent.AddCtrl("qimeVa/mMyCIXOJPHuYnNgn0nszBxFWOFmYOTap6PUc=", new PreferencesDataReadyCtrl());
		pevent.AddCtrl("VDuZpNXPjiHPm5+fgDZHR2qdvGM4fVbl0w8/Sdjldg4=", new PettyAwardModule());
		pevent.AddCtrl("Hpv74kyCYDlmfP0lJLUN3x/H4g292g7W5LTRxZBFSek=", new ChatUnlockService());
		pevent.AddCtrl("JZGB5Ttk+ug8g/27gDHAHQJfKRECaVBEjST+mLGaqSA=", new BroadcastService());
		pevent.AddCtrl("MxP/kzQopLvM+tA63FJWs/OzwzAcN+a8QT1YFmZiNqE=", new AuxPanelHost());
		pevent.AddCtrl("2d2IbTEt6dm7bUQImBVnOs5KpP7XeAT7LENR9tCNVWo=", new AddViewModule());
		pevent.AddCtrl("xC9h/8rogcbK6XWu8t4kK9UeRxu9OMpg2IxA7tvyCS0=", new OpenBgManager());
		pevent.AddCtrl("GNpDaLRob+XJ3TPtA1YITR4mIbFFOq2LZQAmPaiS69c=", new EndUIModule());
		pevent.AddCtrl("30eVGJq7d2yuYlHfBNxcgYTzz7XQV+jeLbgDs0IxPTc=", new LevelSuccessModule());
		pevent.AddCtrl("8lwNvMDvsmOutAPj6M2GiKOkubXCNQeIXrfr4rfDKnw=", new RewardModelManager());
		pevent.AddCtrl("JBrsqM+fwJRAbAYbVAT1XzF7EJ13iHS9VYVeCQTPrOs=", new BuyGoldHolder());
		pevent.AddCtrl("ioa+zuHeuQTjJXRWL+szWsKMsTuzjQScpS9TSUG3j3A=", new PassViewModule());
		pevent.AddCtrl("vxqRzUUmflLCDLlSFB6NalEDR3gecDj8gSIpsYpvwiw=", new EggRewardSingleton());
		pevent.AddCtrl("lgOWFFlmFJsNXnmn1LKHhqHp+D1wF1JP4pVMIvzMyFI=", new CoinDisplaySystem());
		pevent.AddCtrl("SYy8EIh4EOvvq2q/9pEoz5qjD6F2hLx+sUYyxBrxn0E=", new FirstRewardHost());
		pevent.AddCtrl("liZdR/Z3/SjYDU7ErZNYUGx9h1m8JtzF0D1fQUZM0f0=", new WheelHost());
		pevent.AddCtrl("DCko0DPg2COl58hpNvfRHu7hV5xpRYRvSph3uRi74ow=", new PassUnlockManager());
		pevent.AddCtrl("O1C4g2qIHIukZLPVXnKP2GxAU2T1NJPGpLmFm2kfCuo=", new OpenGameManager());
		pevent.AddCtrl("BDjk1W2CiEVWo/rPpb9K5LglHLxpsfmKaQShmLUTFzQ=", new SecretUnlockModule());
		pevent.AddCtrl("WcnRIkSpmR6M7Z8pPI4z9qetksvSMoGGpScpTG4DYkQ=", new HudHostView());
		pevent.AddCtrl("qXOryd3vlF8ELkt6323LLr7pCFbuVrImR0p8HX9NsIk=", new PayloadingModule());
		pevent.AddCtrl("i1t/yOJpGLgZMsek5wenN1v7jYT6DFVTwISCknJ237Y=", new GoldRewardSystem());
		pevent.AddCtrl("fcHug+4CS1TQUDy7jw4/P6NFwYS/K45/BSwIXeeFRqI=", new ThreeDaysGiftInstance());
		pevent.AddCtrl("UxAmJRgjSFmvOLSqz5rDsUVC7yy1W/dSM29+wvnubUs=", new PrivacyModuleHost());
		pevent.AddCtrl("CZpofugZJn/8Z9WGd+SvamhXF6WVGez3GdPyqaSGYME=", new SubUnlockModule());
		pevent.AddCtrl("y2igNDJEySwbby9OhXDbTr8UWaLWyLXwrnBlFCZ923Y=", new RewardBoxModule());
		pevent.AddCtrl("BhO7DkR7OCOO64km6Z1xqPij6ZAtvusDsq+Gwt60BZ4=", new LoadingModule());
		// Row 39 starts a block of four classes: NetworkErrorService, TipsViewInstance,
		// AlbumDetailInstanceHolder and BuySlotModule. The first two appear again at rows 43 and
		// 44, and all four again at rows 49 to 52. Each occurrence has its own key string here,
		// and AutoRegisterCtrl has the same repeats at the same rows. Removing one copy means
		// removing that row from every ctrl list.
		pevent.AddCtrl("lLlHcrXMCkTbNRTrPo8GEP69HIKTSklIKLhblPV2RNk=", new NetworkErrorService());
		pevent.AddCtrl("5euRMFb/8yyZpbT3qQDEI6l1wyGXgwpJcP5J/XB2T2U=", new TipsViewInstance());
		pevent.AddCtrl("8ToFU/7Vuv7J8OnulVGeKPM46n+yIkFi4EfAV7X2uyI=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("Vk4Fb/pwJdO6xFinmRyzHmAhCTeLz7PO+KNythViSdM=", new BuySlotModule());
		// Row 43 constructs a second NetworkErrorService in this list. It is a separate object
		// from the one at row 39 and is stored under a different key string. Its readable partner
		// is "NewEndCtrl", the same readable key as row 39's.
		pevent.AddCtrl("NMeYR0svLYITFsTtyprIxJOh95PthJaGmzd3Vv1uvlc=", new NetworkErrorService());
		pevent.AddCtrl("e4Vz0oNs0jDzhiR0CsUDXtquInNrteawMBGrFLfWhaQ=", new TipsViewInstance());
		pevent.AddCtrl("WG1xRSb2QCfPxqBmXyF81TMZfE9MSuzGnsOicsG9eR0=", new AlbumLockModule());
		pevent.AddCtrl("AX7plNU+N+Xz+7AiZJ4GDmJE5P0yRXsEoMlhB1YNDoH=", new SecretDetailModule());
		pevent.AddCtrl("TYKs9ALpjWJksENCdijgG1JF3lft0sQRTr3huRxSc55=", new SecretAlbumsModule());
		pevent.AddCtrl("lZXWgpybVOCLx0kNNMNoIadZ1oLbrtExe2x142XVRk2=", new SecretAlbumsModule2());
		// Row 49 is this list's third NetworkErrorService, and it also pairs with "NewEndCtrl" in
		// AutoRegisterCtrl. In this list, the three rows use three different key strings.
		pevent.AddCtrl("CUG7E+8fBQGLKZZxHgF3IKbjsJDizrAaXuXSgLgR8nw=", new NetworkErrorService());
		pevent.AddCtrl("Da64EkpTSdmB7zXG5MJUviKXUN8nziw6kaG1Ck2FSXo=", new TipsViewInstance());
		pevent.AddCtrl("Nhpkb0hk1VKZ1w7ymek1m5ETXSDAE1Q+gn6BqZ4/jPw=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("pbqQyl7kdr7B/UVQvzmgp2waeDkoKbkjxSXtyuMstFo=", new BuySlotModule());
		// Row 53 resumes single rows. SettingModule pairs with "LiveCtrl", and at model row 42
		// SettingModel pairs with "LiveModel", so the Live stem uses Setting-named classes for
		// both its ctrl and its model.
		pevent.AddCtrl("SxJN3llqPa2dnl7CzgN/Sd3ZPITGUtR7AW0FOPas2pQ=", new SettingModule());
		pevent.AddCtrl("SesFrevBTgHcy5yJyvZVwaak7ArwMJP4PdHd7GUEtvE=", new LiveModuleHost());
		pevent.AddCtrl("xMp54v7RXRyKO6f7tUuxChhDklG/0KQYVwxvGuNim9g=", new UnlockTipsHost());
		pevent.AddCtrl("FavFAH1yw9RHz3+1iJhC8iDT1CJyZDHzJWCK8WFDOCg=", new LiveDetailModule());
		pevent.AddCtrl("n8/lCoWwjaWAvQrwUe+Qv8p8+RCNeWWwedHaHOfRcgQ=", new SignInController());
		pevent.AddCtrl("l1YVubI3bG9GLqG1WUGiNtDKJ+VJKJomajWRtNVwvq4=", new SavingPotModule());
		pevent.AddCtrl("SgZY+tnWDZIPispf17BXOC+kSxypjbpvu+9Pfaa4mtU=", new UnlockLevelHost());
		pevent.AddCtrl("b/JqUuinXPm9ldW/XjtOud1ZhTAkogS9TOk+6oeQ61c=", new NetLoadingService());
		pevent.AddCtrl("7/Tv5EUET4dIUl8UuPsRgKCVn0wzabHN7a0G/mhxciw=", new ModuleHost());
		pevent.AddCtrl("qX3PaUtpc9kJ/ejSQ/AEUNi+SfHxniSGQyL2mP1QHtY=", new ChatSystem());
		pevent.AddCtrl("3zJrOiunNDYhxUI1gN6K/ai2JqongDoKWUgmKXPb3Lk=", new BuyPropService());
		pevent.AddCtrl("3xLyEIXJJDGJE9AsW+4FZJj570Yqc65e+GDh4oALw0Y=", new ChatChooseService());
		pevent.AddCtrl("6IlWbut5eN+R9CAUsA6ua0PCkXrrlY9rY5QYJOhBsX4=", new ChatNumberService());
		pevent.AddCtrl("T4lD0peWeB6AELU1U5mu6bJ1n716SVpT+usLV2FU9k8=", new UnlockLevelInstance());
		pevent.AddCtrl("Q6LFJsrc1KxKcvnb4FkYyeUucnKi8wMFL/DYq4sgvCw=", new ArrowTipsService());
		pevent.AddCtrl("GWXxsNSHH9Wh83MHUH9yoNNBcjPhhK1Qnr/32QQoICo=", new ChoosePropManager());
		pevent.AddCtrl("ts3Be2dn9V4OnNCuf/y1r3432EquiUqVt6ERFY9F0Xk=", new GuideViewSystem());
		pevent.AddCtrl("0klRgr73OWtMEyREs//QoglIW8xQ1nwsgizDxlbgz8k=", new AlbumModule());
		pevent.AddCtrl("ylfcNqsy8Yb+bP2aZQbhuNBvC0bpBSn8zSQAkTNyFWw=", new ArrowThemeManager());
		pevent.AddCtrl("Q1p6XCOa9tZX1M7j2OHHfEoL9ebUiN/FLt9phzFfUos=", new ArrowScoreManager());
		pevent.AddCtrl("VpFWCouFlTZ5NO8UNkUj61yERyh9Lpe7e7QuQzBupPc=", new StatementController());
		pevent.AddCtrl("gkKMR4q98MR1v22gmcqO6Lt9K60YKg4n+ZuO11dSBQo=", new PersonViewModule());
		pevent.AddCtrl("j/eS9LjcYJ6UgrK9wfcisCVFh7JD999XNGVN7y4YbCM=", new RewardMultiplierPopupModule());
		pevent.AddCtrl("uWMQoTeaL98cjBiVd1BmAnndsRHKUsaXGDvAU49xb3s=", new GoldShopHost());
		pevent.AddCtrl("FY4EXuaAeYsWqJW330rf4/5KdVFmW1lmnHmI/NrbT6s=", new GameResultRoot());
		pevent.AddCtrl("HJx/6UsIHPhkJvsivQ+4zlvcVET7HhS6NZ3Bbfd9sDo=", new ArrowSettingManager());
		pevent.AddCtrl("WOqaQsr2l/YufexAXzepjcC6oP6HC6/9h8SzrUavAOc=", new ArrowGameScene());
		// Row 80, RedeemCodeModuleHost, ends the list. The 80 rows are the 73 screen rows plus the
		// extra preferences row plus six repeats. The other three ctrl lists and AutoRegisterCtrl
		// must each reach 80 as well.
		pevent.AddCtrl("dcHJ0nR2A2VEXRZ+MdRb/vQ0rDzcsrJNO5y6BULpsH4=", new RedeemCodeModuleHost());
    }
	
	/// <summary>
	/// Builds a third set of model objects under a third list of opaque keys, in the shared model
	/// order, with each row constructing a new instance. The method does not read anything the
	/// first or second model list stored, so its rows depend only on the model order, not on which
	/// model methods ran before it.
	/// </summary>
	public static void RegisterHashedModelsThird()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the third RewardAniModel across the model lists. An extra column of
		// keys for the model kind needs a whole method of 73 rows like this one, not extra lines
		// in an existing method.
		pevent.AddModel("3/leXRYNNNZIX0re+7H9B3SpR1u5wXR4A+Jqwypruk0=", new RewardAniModel());
		pevent.AddModel("ekcfOEpx0POXPp1KfzoxJne3KdZyO3wdheVZM6Nwq9w=", new LoginBackgroundView());
		pevent.AddModel("pPxktJHFvAPYU8N6JCr5ybFDTHJC49o+ygGzZBecTyc=", new TipsQueueModel());
		pevent.AddModel("k8ClgtV9lLL6Jf0fdwH5WuyQgmAkOZnBIiXpkBJX6zs=", new LiveUnlockModel());
		pevent.AddModel("A5znY4V28zOumXgd5bvGyAdYeIca7wJZJuNgsJQEoKM=", new MenuModel());
		pevent.AddModel("OcIb2xqV1HacTrGKwXzbZl4giLnfZCETmY09oRZDn6o=", new LanguageModel());
		pevent.AddModel("+dTjI5/rrnGDAurLPniYqgj5UXN75sTVoAdBjFgyX1k=", new NetLoadingModel());
		pevent.AddModel("rweR7Ji3x3NxFjXceVbVIfSSmRzxKy4SEA6Dl6kiGVA=", new NewTaskModel());
		pevent.AddModel("opEcNuesEVAy3gFksOdcSjIfl8WZQ2eD2H7bijQvyU8=", new SubPanelView());
		pevent.AddModel("/eU65zmeOkiBSekTKclhKbI4ZYmKU7deKZhdaNGHGwI=", new GenericModel());
		pevent.AddModel("FLJny610EJPlT0RPWVRZDxyy2PzKP8SpLdu+oUDRd/k=", new PettyAwardConfig());
		pevent.AddModel("Luf/d2KWez0o0qQ7DmcF1T5OSx6uHzjU7b2e0rVvUhM=", new ChatUnlockHandler());
		pevent.AddModel("10ohclTirIY2mtP3m4iaxdbpYvKFWEsOriqJpPepiLk=", new BroadcastPanel2());
		pevent.AddModel("f5BkxEaSgFyhxegUS0A5ZCLY+8wMYI1//xLEKlgIjow=", new AuxPanelView());
		pevent.AddModel("Ehp4CiTWf0NoBVDAcDbDbfElgR+tu6wfA+TEM85WBJk=", new AddViewView());
		pevent.AddModel("NlsBMMguP0tZuGQHEM0OyE9WODOGb95XblgHQBJLdBI=", new OpenBgModel());
		pevent.AddModel("AbaJFTSTpcLlNcb1V6QPNdb75Hgd0RLHfKrBcCb/OQ0=", new EndUIPanel());
		pevent.AddModel("Q1EGWUP5k7uwdk1RqOn/yUjRaRZm/PUwo8KYitE1m+U=", new LevelSuccessView());
		pevent.AddModel("/LiyBZ618txnKMeng8Efk6r3J1WVIqZGXNa1gWAJ6ns=", new RewardModel());
		pevent.AddModel("2mdV7zb6KpPejK49NE2s4qIF39kORlDZEWuoyABxfF0=", new PassViewModel());
		pevent.AddModel("PkzNG2wvXLDNk3YIdGgSDynT3lsqEG2TF3vdy1Fik20=", new EggRewardSubModule());
		pevent.AddModel("EFD/6ICRdXOoLgx60EdkqFmZnyyTITMt3jkD8FGRXmo=", new CoinDisplayData());
		pevent.AddModel("AAj4I2kpjphda7L8BPPC0BY0cbjCZtrvHdIJRo2FIRc=", new FirstRewardView());
		pevent.AddModel("z6F5x09BPy8LB84objYo63Yy2RwfpqiaLggFlh9HCtg=", new BuyGoldSubController());
		pevent.AddModel("SZosYnn7gdX1Qqy7l7KA5qkdz1qrBPgo+d6ZRjuoD8M=", new WheelView2());
		pevent.AddModel("/fbe0wrGcnuxBCfd+e0DfIce7QF4ryxEogNpmmI7mUw=", new PassUnlockModel());
		pevent.AddModel("Mum+oNOs3OOrU6mn3BouDNscvh27DkpNyZkxBlzXGXY=", new SharedUiModel());
		pevent.AddModel("atwsLQ7lwWrRLOHdMvEpb2LvskJ7mQMaq5FJLUfUttG=", new SecretUnlockPage());
		pevent.AddModel("OjI8AW8e3Xlz49qxuCZHQzGpMf8Y1PruSodxvopuXmw=", new AdcomingView());
		pevent.AddModel("g4Hp00lmGLaARdGYod9reCiTB9Kkh7xmOE236K0e7gQ=", new HudSubView());
		pevent.AddModel("hG4uNjx0+suQe3/TAmFNahv4lvdnjMf7xYOa+64wCGE=", new PersonViewModel());
		pevent.AddModel("VswTMrE1PLSYPEIpCOhj1wBNzLSI9534pzJxudr+HWA=", new GuideViewModel());
		pevent.AddModel("ch19NU4aueW84l4qSp3z3B/C+2FjU9heLhqLfsSD2Zo=", new ThreeDaysGiftSubView());
		pevent.AddModel("HuG36mstieaT5/immHKuCj6VmRcDu/0eRB4HM486ITk=", new RecordViewModel());
		pevent.AddModel("CMQMaOUJcPE5Fc18WzLFu2yBQC7pwpdi5JmlTSZVVlk=", new SubUnlockSubsystem());
		pevent.AddModel("xb+e1GZGJDUkqN3t7oDCElhLxw368k9GLKmDTGQiyuQ=", new RewardBoxSubModule());
		pevent.AddModel("vnS2nJTwVCVdCgpB5Kl0Y9aS9NqOSF7Sb1eovcLX0AI=", new LoadingModel());
		pevent.AddModel("3fkvecomfmf2obDv6A5igzUfddEt8FV1FuQsPEiXYoU=", new NetworkErrorModelBase());
		pevent.AddModel("Oghk6nn6ma8UjOPsmG7pYPUkiKJh/tTto7pj5flBH18=", new UnlockLevelSubView());
		// Row 40 is AlbumDetailPageLogic again, here under a third opaque key, still paired with
		// "AlubumModel" by position. A class swapped on this row alone would give the readable
		// key's partner a different type only in this list.
		pevent.AddModel("Piu14Kp3CTqGxb2gDGjdp/rLRiQPwCM7M3ZGv5ezttI=", new AlbumDetailPageLogic());
		pevent.AddModel("bYSubLkJtn4aThybQTPhO9y86y36+lB+B3msMzBKo9I=", new BuySlotView());
		pevent.AddModel("D+ozh7pw7fAVyAnBo4j5AJUL4trHiNhzMy9kP1yCTtA=", new SettingModel());
		pevent.AddModel("qkmLVwBZgGzP+hgy8Y/af4CrnSRnyAqHEb9TigutlJI=", new LiveSubModule());
		pevent.AddModel("ejgWWfyiADyKdgvNcKaBpFTlv7DkKWnhPwRFQAX2YCE=", new AlbumLockState());
		pevent.AddModel("ZoV4tQiHw51tJMlmvO7Xqy3oNDbi765GgwOz78rEX8W=", new SecretDetailPage());
		pevent.AddModel("Fugi8n5IS6Ie8SPMd2urRp3RRVbLIOOP62nrWDoOqoq=", new SecretAlbumsState());
		pevent.AddModel("KgOZ0BrzwHEBHnGN1byJAFZHPzJ+8jCwheQRl4/akpO=", new SecretAlbumsPage());
		pevent.AddModel("XxpZip9PKsBcjNJedCalrKWTM02B/ixJMPwe9Bn1lZw=", new UnlockTipsView());
		pevent.AddModel("9O+tw9E3tsHuSSUxDnVojz5n4kyzH1Nh7Q9ZozE2p2c=", new LiveDetailModel());
		pevent.AddModel("9jZqhXnh2m7dcl442Po6upSOtbISSejUm0vWwd0Tj7g=", new SignInViewModel());
		pevent.AddModel("or462AvjFl2MdG5AwRuI8tWeDqOA9VWtTZXpLQoYkco=", new SavingPotState());
		pevent.AddModel("46WVGr9ir7F3WCWe2qcTgMPj7D4E7DitaI2KdfnpUnM=", new UnlockLevelView2());
		pevent.AddModel("46RdG4ZtMnLvXSsnz7bSpYJpaicsUsX2bOixMtc5t44=", new NetworkErrorModel());
		pevent.AddModel("BrG6NUr3+lWweU6nwBHdsbrk85B+K0eQ32eunbsAmrY=", new ModuleHostView());
		pevent.AddModel("pZ0hHvycW4tvFHayBB42WwoAd/NFJw/aaSpW4khcmrA=", new ChatSubsystem());
		pevent.AddModel("35gBI/C/tR2JaCFqtZWMwDFTk7uIp3B+jUa00UZ4QhI=", new BuyPropPanel());
		pevent.AddModel("esXSbBwSa0tKWmndBqUl056VsfXJ3ig3J4OWqgrk1xA=", new ChatChooseHandler());
		pevent.AddModel("JQ7w78IgpB7nSHEuPpJ46CDgM7DGTUmbnZtEmXzBQGY=", new ChatNumberHandler());
		pevent.AddModel("glm497U2EX7xkw2Bbfn5lAqtiSqxJ0nXxVRSJ9sKoSU=", new UnlockLevelSubViewHolder());
		pevent.AddModel("Bwus5NmAM+rPtL4zQMguo6Kvj843FrRaD+EyYOPpouc=", new ArrowTipsPanel());
		pevent.AddModel("8ed5Yk0Uuol6n1r8aRaX/CWvhSt70+7xVlHV+E7SBuU=", new ChoosePropLayer());
		pevent.AddModel("EtZCWE7LVY30BVSYu7jx+Ek1OjRkdmwe+YcM/D7CO6c=", new H5ViewModel());
		pevent.AddModel("mHTpktQ/rVlZ9zd1flU1nWDcrhiX0oGbaiNex79ZTjI=", new AlbumSubsystem());
		pevent.AddModel("yqz/R89eJAqH4NttP/afpFJvm2ITIhDG804osODmmv8=", new ArrowThemeModel());
		pevent.AddModel("qAWr0lXuzgG3o5C29hNcc4S6dFC97B6onDlTgTZ0KqE=", new ArrowScoreModel());
		pevent.AddModel("RtvFOkvNTmOhmqpwkVnP4PG0LCVySUG75gM2HJpMykM=", new StatementViewModel());
		pevent.AddModel("eO9vG04hJ7ZsEK8jQq4WQmlzj4FHBS/9mQlUSJcxyVQ=", new PersonViewInfoModel());
		pevent.AddModel("z2b3oeq0ktCNdrlhmh14N+zzsya9SPxzwHKBRM3eHjo=", new RewardMultiplierPopupView());
		pevent.AddModel("R1tU3Ld1V7Thv/TRS81ifJAcXKN+opaGaoPgdzNNAq4=", new GoldShopView());
		pevent.AddModel("V34aPsmcgHab/kX+VCon8g8Fs7GCe7ukxc1yNJTggZM=", new GameResultView());
		pevent.AddModel("vEZ6zbMksvSb5QeAXZcyP1vuZy6aUCzbwnV5+ypM4rs=", new ArrowSettingModel());
		pevent.AddModel("fbFBDrBaPutSvhWccztHLZsz2KZ5UvlsGp4KPqq2yU8=", new ArrowGameScreen());
		// Row 73, RedeemCodeModel, closes this third model list at the shared length.
		pevent.AddModel("A0wDq1UkjgGvfNzbOo9ohy1LX/dzO0IquNXzEk8AQJs=", new RedeemCodeModel());
    }

	/// <summary>
	/// Builds a fourth set of model objects under a fourth list of opaque keys, following the same
	/// model order and constructing a new instance for each row. Together with AutoRegisterModel
	/// and the three other hashed model methods, it makes five model lists that must stay in step.
	/// </summary>
	public static void RegisterHashedModelsFourth()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the fifth RewardAniModel across the model lists, counting the
		// readable-name list.
		pevent.AddModel("QpI/cqiYoCmKS0M9Ky9KOqr/KmApCcRs1YYpwyyhk7s=", new RewardAniModel());
		pevent.AddModel("gDbB5GSuERY53ws7aJ1L9VqvdO/mDgY4ztKcIm7d/Og=", new LoginBackgroundView());
		pevent.AddModel("uIi89W1l1vvuFCZJ/ogENzs0aX0to9RyMIgWkRHuqFw=", new TipsQueueModel());
		pevent.AddModel("4yKD4OFVh/TYeQHS6Lw6Rc5k5zpzfrsVs0rF5U9E6f8=", new LiveUnlockModel());
		pevent.AddModel("bMlm3AQkVuWsdKWzoQKKc07Qw60HbehkZm4slo+ipZM=", new MenuModel());
		pevent.AddModel("jwJmHlVdQKoOAY7/2Qdzsb9Sln6BPPf+4AJ1lvi/Vgk=", new LanguageModel());
		pevent.AddModel("zxEknpxsHfCQGZ4G3+mKX/p61z0LJhFSC2c9U+iqsU4=", new NetLoadingModel());
		pevent.AddModel("q4QvyOPUFVM0pe5onfEf93cWm33oGP6o/9GTNC7KCOY=", new NewTaskModel());
		pevent.AddModel("Z1BbW7nCeyZlgwlmOKm1GUhG29IONGWShofJEUHgJWk=", new SubPanelView());
		pevent.AddModel("nQgBTZXEPbWadRhlD5dwVhx57OjuNtcz68nVMvhp5YQ=", new GenericModel());
		pevent.AddModel("Xp/JMKdng4MIJjeZGwCC7hZz9cfzPHtmMM5izO8LvDA=", new PettyAwardConfig());
		pevent.AddModel("kJQHcM4/rrT1aODI/j0X6kbnG4V0HZAhI2L/2QW2lPw=", new ChatUnlockHandler());
		pevent.AddModel("aQYJh/kRH9fEQNGLXLNn87Z3hgjvNrxyA+VNbEDUrj4=", new BroadcastPanel2());
		pevent.AddModel("0+Ne9zOQ8TXHRMEzSwXFcPoMIo4wjA0ySpaDE8Syl/A=", new AuxPanelView());
		pevent.AddModel("kpK3eFRvvyaFUUCrdYgm/iDccjSxIA5G1iytnQzdcRU=", new AddViewView());
		pevent.AddModel("rdGhuE1MHIpM/AjfTGK9wXCF8+dAYz5yhHCiJ8IiGqc=", new OpenBgModel());
		pevent.AddModel("4Cr+pOdtsNPA5+e1Fy76c27rLIbqidVJky803an0yCo=", new EndUIPanel());
		pevent.AddModel("4mD/IWQY2gLVHydYe4haVnYvudb1k71WVbQRuDnTKss=", new LevelSuccessView());
		pevent.AddModel("H73Tti7YD1YQKrHKYnzOCtTdZno78TRPo6nMrwciyAE=", new RewardModel());
		pevent.AddModel("9Vs5vrWkJ54fYsXK4fP02eUG41xssJAtiIQThQtfTu4=", new PassViewModel());
		pevent.AddModel("YrDVBkIPVC+1yFrYK2ltsLTzygA+bJVEyws1MZGhkr8=", new EggRewardSubModule());
		pevent.AddModel("FNdoMR3tltays6ajVbcCHhZj0BiVTq/2G5A7N9ojnhQ=", new CoinDisplayData());
		pevent.AddModel("NpvEUwE7ksdd9E6KxvHvEwgWGi3QeinGJ3IWjLJe+44=", new FirstRewardView());
		pevent.AddModel("FZJtuvOuHdrQCbuh/yQwKaEoLsMIcEO8cf4sjyUFFf4=", new BuyGoldSubController());
		pevent.AddModel("+L91M4M1H1r5P13HvojGAkLs64ovN4WkT7FI9YKOtcs=", new WheelView2());
		pevent.AddModel("9LypP678pmwI1MrJE3v96DcpTDgZis7AOtHk0uwq12s=", new PassUnlockModel());
		pevent.AddModel("ipHSAt6GVEZGf4FbbbyQ07NfvVhBfLFp7egF3RfUf90=", new SharedUiModel());
		pevent.AddModel("/F1/oax1EdNPWwFuXZOFvKIACvwckuzK0QdF9oG6CmI=", new SecretUnlockPage());
		pevent.AddModel("/6NfDn0PKblVDIM6ihdgepWInQW183F9NDGhQOUTMV4=", new AdcomingView());
		pevent.AddModel("14CaZRRE/zHnZTZg+++CyAiaYPfZKbwMMuHZS23p00E=", new HudSubView());
		pevent.AddModel("2yRiCn37ZlGIax1QvRCCRK/YOEuzOYWuxI0yMmq0w/4=", new PersonViewModel());
		pevent.AddModel("kvSF1o14Sww0D29tC2tPIl+UnJWwh46hn7RG78k05tQ=", new GuideViewModel());
		pevent.AddModel("qB++yIqrtzaMKxekyRijWD4Q0tYXLk0KZeM22TJcQ/8=", new ThreeDaysGiftSubView());
		pevent.AddModel("KZvF662Gl7PdZQiEcOrYhxHtsLhhELx50bRip3TeBC8=", new RecordViewModel());
		pevent.AddModel("6Bd6LlO3qrh4HviyJsiZewuvyESsip4Z3ksa+SPwPv8=", new SubUnlockSubsystem());
		pevent.AddModel("YdicWW+pM1pD90BCFwpTCBrnm8UVv4NdeGFPB5yxlYg=", new RewardBoxSubModule());
		pevent.AddModel("4PlQTSw/C2F7bgG0SlwB1PgR3jtUeemhVT7gDVksvZE=", new LoadingModel());
		pevent.AddModel("YrdiHrkF3NrbOkmnvs4THF97D4vTWTRmD6737l/+B08=", new NetworkErrorModelBase());
		pevent.AddModel("sG9Sk/njGvI1A2AZMEHjhyvDrd4cMb4JgvsOCw7ue90=", new UnlockLevelSubView());
		pevent.AddModel("Mvn2T3yAI3xhHVbP+Bo1zstww5tQKTJ/sEgQ/dUO40Y=", new AlbumDetailPageLogic());
		pevent.AddModel("h4LnNkqTC6qgMXz/2+4QaMY/P54r4I0IxneeM28lplI=", new BuySlotView());
		pevent.AddModel("OQ9IdjP+gzdkGPoerTOkwjeoN5XPRRun9d5w0/XXO3s=", new SettingModel());
		pevent.AddModel("iinFy6aaNMe8BzkS5W5bktPc/MftEYPz86CAVI6wQo0=", new LiveSubModule());
		pevent.AddModel("3H6Ug27YG51zcNnHDAjBhoLdABnbc415ptHYBRngOAs=", new AlbumLockState());
		// Row 45, SecretDetailPage, keeps the position that pairs it with "SecretUnlockModel" in
		// AutoRegisterModel, just as it does in the other three hashed model lists.
		pevent.AddModel("xat7R6rFGNoJAaM9G0on0h/86iBhEKZk8QbbbBNVeOY=", new SecretDetailPage());
		pevent.AddModel("N82MUGDkySv5KWo6AzBA9vmpGq4Cj0du+nx5tioS+tl=", new SecretAlbumsState());
		pevent.AddModel("2sHGpmbBE3IKBLer6QQY3GwvodFgHEXjj3RbBiVapgI=", new SecretAlbumsPage());
		pevent.AddModel("DKyiXcrYMGLVodLlj7DMxYKV5QnV5rx1O5X2VCERoF4=", new UnlockTipsView());
		pevent.AddModel("eseeI5LsFQDBUD1NkqAgwpmghE8IpFol8CwiNeLcQMQ=", new LiveDetailModel());
		pevent.AddModel("AXNqxxGoMpV/5EiFqG/jm3Qzu4GNUVbVbXgzZsrgHuQ=", new SignInViewModel());
		pevent.AddModel("D3lMHzVZsPBt7s8jW9V9gEiGwK4gvzevHJRamHTLy58=", new SavingPotState());
		pevent.AddModel("xWN2LyPEZRuCyhOegjJ6l/uzHkMgcMNPQpwCoP8Xe6E=", new UnlockLevelView2());
		pevent.AddModel("IzBe+F9NXYQhpCtVq5kt6hrCncGth35VnybthsHEHGs=", new NetworkErrorModel());
		pevent.AddModel("T3J6UtSBOK5VmSF7RG6jqG8Yhjx6uvOcsQhYOGDWwlw=", new ModuleHostView());
		pevent.AddModel("iMAGOR7bFZiJ72sUZQMQMYJEF6k+3/CUft6hyykATX8=", new ChatSubsystem());
		pevent.AddModel("1sTzhGdqipQC7bKLTt82rfcmtRy+GR6p0HK7QDlJb4k=", new BuyPropPanel());
		pevent.AddModel("oew9oBCMyhi6g6dQLGRGnqfz1AJKMcC9pkqz9a5JWrg=", new ChatChooseHandler());
		pevent.AddModel("fSnpYqKVnWpcnWE6cs18ayscmUZ1bD5wK3/6xdnVaXE=", new ChatNumberHandler());
		pevent.AddModel("Ke7SA3rj/BFVaaatz4VL2M1IyZGwE0IR6nk2IpvXkYc=", new UnlockLevelSubViewHolder());
		pevent.AddModel("M/ARg/p48Eggh/ALxpCgpTQi+JAM2MAWq8EZAa3adn0=", new ArrowTipsPanel());
		pevent.AddModel("2B963nTH3VVXgXEoIjZKWdiR7XnfAHpbMPvXOV/vmkY=", new ChoosePropLayer());
		pevent.AddModel("EHMzpxbCMGxEozmKZpfzdHa/KBvs/Z7XpB+uefCk9Wc=", new H5ViewModel());
		pevent.AddModel("5isYrwOjQhZggDQ8x+/0mAdiwqDHf1kT1FwC9xO3fKA=", new AlbumSubsystem());
		pevent.AddModel("rdGkO39EcdN8EbtsyGEQtCoWcY3hVaBm0QTapqFLAqk=", new ArrowThemeModel());
		pevent.AddModel("BJSO9Uu4GMPw7yO1xO1Lc0xOzP1G7r5YMT5pe2nLMjE=", new ArrowScoreModel());
		pevent.AddModel("DhFnNNIaaXH+rZzyMuqi5LlnWlJ/BWIW1jbDDU6dWiU=", new StatementViewModel());
		pevent.AddModel("vPKmsoUWoDHkWv6YUcsmR5uFwQJx37EJr1FenFZcI2A=", new PersonViewInfoModel());
		pevent.AddModel("U3c1P0PwXqLGKG4kBsrEChB8ccnbWLTdQJ0DNLgE24g=", new RewardMultiplierPopupView());
		pevent.AddModel("N51F2pXmA6smHztIcY0C5IxTi9nqWYX6w1j/pu0q6sI=", new GoldShopView());
		pevent.AddModel("TOXsaYTqdSp5xqK8HWtsspsep2R4AZ3dGEsWPeZdvvw=", new GameResultView());
		pevent.AddModel("NHj8i6CZYKLeYV8ktsndV+tMCs6ChUlLRw9QOdM3Qxw=", new ArrowSettingModel());
		pevent.AddModel("CKaHpG/hEgK9BYYXoXknT22+UppS73mvL7BDkUgnzqY=", new ArrowGameScreen());
		// Row 73 ends the fourth model list. This list, the three other hashed model lists and
		// AutoRegisterModel each end with a RedeemCodeModel.
		pevent.AddModel("HUMcEEE56Ak6BxB9/jGpzucByxXlqcoYLdd1vp2AupY=", new RedeemCodeModel());
    }

	/// <summary>
	/// Stores a newly built UI controller object under each readable key, formed as the screen stem
	/// plus "UICtrl". The rows follow the same order as the hashed UI controller lists, so a
	/// readable key and the four opaque keys at one row name the same screen's controller class.
	/// Each of these objects is separate from the ones in those lists.
	/// </summary>
	public static void AutoRegisterUICtrl()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1, "RewardAniUICtrl", pairs with RewardAniController. The RewardAni stem also names
		// RewardAniUI in the UI type lists and RewardAniManager in the ctrl lists; both sit at row
		// 1 of their kinds too.
		pevent.AddUICtrl("RewardAniUICtrl", new RewardAniController());
		pevent.AddUICtrl("GameLoginUICtrl", new LoginController());
		pevent.AddUICtrl("JoastUICtrl", new TipsUI());
		pevent.AddUICtrl("LoadingUICtrl", new LoadingController());
		pevent.AddUICtrl("AdcomingUICtrl", new AdcomingController());
		pevent.AddUICtrl("MenuUICtrl", new MenuUIManager());
		pevent.AddUICtrl("LanguageViewUICtrl", new LanguageUI());
		pevent.AddUICtrl("NetLoadingUICtrl", new NetLoadingUIManager());
		pevent.AddUICtrl("OpenBgUICtrl", new OpenBgController());
		pevent.AddUICtrl("PrivacyUICtrl", new PrivacyPanelController());
		pevent.AddUICtrl("RewardUICtrl", new RewardUI());
		pevent.AddUICtrl("RainPlayUICtrl", new RainPlayPanel2());
		pevent.AddUICtrl("ChoosePropUICtrl", new ChoosePropController());
		pevent.AddUICtrl("BuyPropUICtrl", new BuyPropModule());
		// Row 15 stores LevelSuccessController under "GameResultUICtrl". The UI type for the
		// GameResult stem, GameResultPanel, sits at row 16 of the UI type lists, one place later
		// than here.
		pevent.AddUICtrl("GameResultUICtrl", new LevelSuccessController());
		// Row 16 stores BuySlotController under "AddViewUICtrl". AddViewPanel is the AddView UI
		// type, at row 17 of the UI type lists. A screen's controller and its view type cannot be
		// matched by name; they are matched by stem.
		pevent.AddUICtrl("AddViewUICtrl", new BuySlotController());
		pevent.AddUICtrl("OpenGameUICtrl", new OpenGameController());
		pevent.AddUICtrl("NewTaskUICtrl", new NewTaskController());
		pevent.AddUICtrl("GetTaskRewardUICtrl", new GetTaskRewardController());
		pevent.AddUICtrl("RewardboxUICtrl", new RewardBoxPanelManager());
		pevent.AddUICtrl("PayloadingUICtrl", new PayloadingController());
		pevent.AddUICtrl("FirstRewardUICtrl", new FirstRewardUIController());
		pevent.AddUICtrl("HallUICtrl", new HallUI());
		// Row 24 gives the FXWnd stem its controller key, "FXWndUICtrl", with FxWindowController.
		// The UI type lists have their "FXWndUI" row at position 2.
		pevent.AddUICtrl("FXWndUICtrl", new FxWindowController());
		pevent.AddUICtrl("SignInViewUICtrl", new SignInModule());
		// Row 26 uses "WheelViewUICtrl" both as the key text and as the class name. The UI type
		// under the same stem, "WheelViewUI", is the class WheelViewUI.
		pevent.AddUICtrl("WheelViewUICtrl", new WheelViewUICtrl());
		pevent.AddUICtrl("PassViewUICtrl", new PassViewController());
		pevent.AddUICtrl("PassunlockUICtrl", new PassUnlockController());
		pevent.AddUICtrl("BuygoldUICtrl", new BuyGoldManager());
		pevent.AddUICtrl("MailViewUICtrl", new MailPanelController());
		pevent.AddUICtrl("PersonViewUICtrl", new PersonViewController());
		pevent.AddUICtrl("GuideViewUICtrl", new GuideViewPanelManager());
		pevent.AddUICtrl("TipsViewUICtrl", new TipsViewModule());
		pevent.AddUICtrl("SecretAlbumsUICtrl", new SecretAlbumsController());
		pevent.AddUICtrl("SecretUnlockUICtrl", new SecretUnlockController());
		// Row 36, "SecretAlbumsNextUICtrl", constructs SecretAlbumsController2. The UI type lists
		// register SecretAlbumsNextPanel under "SecretAlbumsNextUI" at their row 40.
		pevent.AddUICtrl("SecretAlbumsNextUICtrl", new SecretAlbumsController2());
		pevent.AddUICtrl("SecretDetailUICtrl", new SecretDetailController());
		pevent.AddUICtrl("RecordViewUICtrl", new RecordViewController());
		pevent.AddUICtrl("ThreeDaysGiftUICtrl", new ThreeDaysGiftModule());
		pevent.AddUICtrl("RewardMulNewUICtrl", new RewardMultiplierPopupManager());
		pevent.AddUICtrl("LuckyPackUICtrl", new LuckyPackController());
		pevent.AddUICtrl("NewEndUICtrl", new EndUIController());
		pevent.AddUICtrl("UnlockLevelUICtrl", new UnlockLevelModule());
		pevent.AddUICtrl("AlubumUICtrl", new AlbumController());
		pevent.AddUICtrl("AlbumDetailUICtrl", new AlbumDetailUI());
		pevent.AddUICtrl("LiveUICtrl", new LiveUIController());
		pevent.AddUICtrl("LiveDetailUICtrl", new LiveDetailUIController());
		pevent.AddUICtrl("VipClubViewUICtrl", new VipClubController());
		pevent.AddUICtrl("LiveUnlockUICtrl", new LiveUnlockController());
		pevent.AddUICtrl("SubUnlockUICtrl", new SubUnlockUIController());
		pevent.AddUICtrl("ScAlbumLockUICtrl", new AlbumLockController());
		pevent.AddUICtrl("UnlockTipsUICtrl", new UnlockTipsController());
		pevent.AddUICtrl("NetworkErrorTipsUICtrl", new NetworkErrorTipsUIManager());
		pevent.AddUICtrl("GoldRewardUICtrl", new GoldRewardPanelManager());
		pevent.AddUICtrl("ChatChooseUICtrl", new ChatChooseModule());
		pevent.AddUICtrl("ChatUICtrl", new ChatUIModule());
		pevent.AddUICtrl("ChatNumberUICtrl", new ChatNumberModule());
		pevent.AddUICtrl("ChatUnlockUICtrl", new ChatUnlockModule());
		pevent.AddUICtrl("UnlockLevelNewUICtrl", new UnlockLevelController());
		pevent.AddUICtrl("BroadcastUICtrl", new BroadcastModule());
		pevent.AddUICtrl("EggViewUICtrl", new EggViewModule());
		pevent.AddUICtrl("H5UICtrl", new H5PanelManager());
		pevent.AddUICtrl("ArrowGameUICtrl", new ArrowGameBridge());
		pevent.AddUICtrl("ArrowThemeUICtrl", new ArrowThemeModule());
		pevent.AddUICtrl("ArrowTipsUICtrl", new ArrowTipsModule());
		pevent.AddUICtrl("StatementViewUICtrl", new StatementModule());
		pevent.AddUICtrl("PettyAwardUICtrl", new PettyAwardUIController());
		pevent.AddUICtrl("SaveingPotUICtrl", new SavingPotController());
		pevent.AddUICtrl("MakeupConfirmUICtrl", new MakeupConfirmUIManager());
		pevent.AddUICtrl("GameAgainUICtrl", new GameAgainController());
		pevent.AddUICtrl("ArrowSettingUICtrl", new ArrowSettingModule());
		pevent.AddUICtrl("ArrowGameResultUICtrl", new ArrowGameResultModule());
		// Row 73, "RedeemCodeUICtrl" with RedeemCodeController, ends the readable UI controller
		// list at the same length as the four hashed UI controller lists.
		pevent.AddUICtrl("RedeemCodeUICtrl", new RedeemCodeController());
	}

	/// <summary>
	/// Registers the same Types as AutoRegisterUIType, row for row, under opaque keys. As with that
	/// method, AddUIType receives typeof results and no object is constructed. So one type is
	/// reachable through both its readable name and its opaque key, and nothing here creates a
	/// separate instance per key.
	/// </summary>
	public static void RegisterHashedUITypes()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 gives RewardAniUI its opaque key, matching "RewardAniUI" at row 1 of
		// AutoRegisterUIType.
		pevent.AddUIType("SKYg2GYu6oAG86DO0HNptpXX6iHnWKqhYjLlCLnRQWI=", typeof(RewardAniUI));
		// Row 2 registers FxWindowUI. Following the UI type order, this position holds the FXWnd
		// stem, not the GameLogin stem that row 2 of the model and controller lists holds.
		pevent.AddUIType("HKUiVtkfWBVVKW+D3+qt+f8gwMHZsrjv/H91NEjixzQ=", typeof(FxWindowUI));
		pevent.AddUIType("sT6xKlAT3XZ/1cu+6CfBd4XsCJgQf4hq7TNZWqkjzXM=", typeof(LoginPanel));
		pevent.AddUIType("YTvRoTiCqOxDSkIE5/oG1b39rlvZLiMxtUc9HbmDzFs=", typeof(TipsView));
		pevent.AddUIType("CFdcrVUgPwJDHFXGPYSD8yyDnKt1cZkyF5/r8USLMr8=", typeof(LoadingView3));
		pevent.AddUIType("fef8j51ZgJy+rBe82V30McNK8DXmIeaWvSmVtTRNvrg=", typeof(MenuView));
		pevent.AddUIType("6pZIVYf0VdID/+zIWd1Zuqu6Lfqa/NhcAWXRc8TKaHE=", typeof(LanguageView));
		pevent.AddUIType("7V/SQxSfqc/0HTLnNB094NDaCnkgwx7uvexTIiLhDjg=", typeof(NetLoadingView));
		pevent.AddUIType("l3vb+gsWpgwQXQV8yvEn5Cjxo+nA7lAqQeSFJ0uHrRI=", typeof(OpenBgPanel));
		pevent.AddUIType("D/lQuUJD1bk0/mnCvqEjy8Vv+TE+JHioKrC4J5B+wIg=", typeof(PrivacyPanel));
		pevent.AddUIType("sPJt0KFuouUb6rTChY5rn8C5YtyOfNTqgKeOkYquKLY=", typeof(RewardPanel));
		pevent.AddUIType("PeASyzRSKlbMFBVUcLYinEUZZtcb4/ozHYJP+d8RWm0=", typeof(RainPlayPanel));
		pevent.AddUIType("wf6EpXyfa22PCw95Z4B6yoTyS3FHUZta5d6usgMwdrs=", typeof(ChoosePropPanel));
		pevent.AddUIType("uaeScjF9H6Wt+UgP04HMnQeEde3F6SZwYyq/nvG5al4=", typeof(BuyPropUI));
		pevent.AddUIType("lVTAv+4ImQbSpcNOCIuGZBERqn67ifXPgSIPBr2BtPQ=", typeof(AdcomingPanel));
		pevent.AddUIType("j+l6f8EMrv/rbhofJthn16RbjOAO7KILX/A+y/mSSVE=", typeof(GameResultPanel));
		pevent.AddUIType("8c6+HxAHogRiqpJNbtWpqbs3YmL01OWjRm4f0c7jBVg=", typeof(AddViewPanel));
		pevent.AddUIType("JckuVxlIx524h35jWVWdiUaVEMIw51wd6RvYoefRNn8=", typeof(OpenGamePanel));
		pevent.AddUIType("pDkopKdSj3JvxalsVYFJ8dGWijjSQyg+bBBt/W8lteY=", typeof(NewTaskUI));
		pevent.AddUIType("Uf6+Hy344fMFnVJqPe/HZ9Hm0FBH/qxhEek4l+SRAko=", typeof(GetTaskRewardView));
		pevent.AddUIType("D8IbVsIqw9i0lzI08b0AfEgGLIhVZZ9TUl0OQ8BKDnQ=", typeof(RewardBoxPanel));
		pevent.AddUIType("mghbe9RwpKcj95yvy3dvU+m7Tt5lefSqIsgEZRx/GGo=", typeof(PayloadingPanel));
		pevent.AddUIType("iL6Z6WGEqNhihWVeyO+H2u26WgX8MA4gE7FYC2w/iqM=", typeof(FirstRewardUI));
		pevent.AddUIType("3zInDN6G8WQSdnzfFJbhMkAqd2ElEm1Yr3jVsCudayM=", typeof(HallPanel));
		pevent.AddUIType("+sF/lsh7/GfI9fOFtC8MfdAmykHHKH7MxM9cZbBBOHU=", typeof(SignInView));
		pevent.AddUIType("ClnlUhZLasUtD5kwH+ijgGxY4AXSKVvRQ7LS+R+Xt4c=", typeof(WheelViewUI));
		pevent.AddUIType("vH57W0q5ZoW7BRS4j02s3Cvb+FhhMqLg/RMOZHlxppY=", typeof(PassViewPanel));
		pevent.AddUIType("WBFzoW1INrLyW0rMFaJB9gX1zUOeXiWJ25pdNqoCC0o=", typeof(PassUnlockPanel));
		pevent.AddUIType("X31ffdoLb+KkRWYF6NbKW9EYXoOjYvj57OrG0usACO8=", typeof(BuyGoldPanel2));
		pevent.AddUIType("T/9smEPDHPqG6p5Y+B+gBdACZJKjiKb9hWaR70Wc96Q=", typeof(MailViewPanel));
		pevent.AddUIType("PXa26WkxFw38ZPy4xJ8AzEnBAumbdUzGWW8T3TEstOk=", typeof(PersonMenuPanel));
		pevent.AddUIType("8/kbgmm3m57qV5U/jO045mXFpoSaDgnHKvCP+h4629A=", typeof(GuideViewPanel));
		pevent.AddUIType("rxLFyoN9YpElZP9E4Aw6azYtd2uFME/l8FNYeSigf68=", typeof(TipsView2));
		pevent.AddUIType("e8SQeShuYudjFV42DsXnHbUkw/HDb0t+w9/aMCXpaYU=", typeof(RecordViewPanel));
		pevent.AddUIType("5E/IG3zBQsjLjwhw0RjWKmw7wwPcjusLeRG1SJMxwnk=", typeof(ThreeDaysGiftUI));
		pevent.AddUIType("q9lSvvzLofTh+yUzZ9utqwmwxOomZahWZL2hawz6NZk=", typeof(RewardMultiplierPopup));
		pevent.AddUIType("zY/E+MYXLaCZzyLhaLiknmMJP+Nt11NGMftaPyo26Oc=", typeof(PackPopup));
		pevent.AddUIType("xodt1Jd76rVEX7BQO5lwcDtYByJ9EPj3U23Atj9wyfP=", typeof(SecretAlbumsPanel));
		pevent.AddUIType("5zqx07ISj46iFiJQo/mAbf5wTJPa1Rf1FN+hhf8fW0C=", typeof(SecretUnlockPanel));
		pevent.AddUIType("reilX3yKIH52UU4l3SBaSvbphL0WAnEGWth12l/gxEd=", typeof(SecretAlbumsNextPanel));
		pevent.AddUIType("Gs7amd57tVlL1BnBD5VGwsFuL0EyGpwvuQ96Sox0DQ4=", typeof(SecretDetailPanel));
		pevent.AddUIType("l9NRI0PUsX+awLnwpF75TST64dHOLav1Aj/iHwG9ZN4=", typeof(LevelEndPanel));
		pevent.AddUIType("uh0+NG9gOyysn/ida9m4WXSr3pyVS75qKFsgBPKSfdw=", typeof(UnlockLevelView));
		pevent.AddUIType("W9s2hx/F3sS+tCUvNA2JKIaIqlbfyEluXtMLEz83Ohk=", typeof(LevelAlbumPanel));
		pevent.AddUIType("IhtCkKMxOq/NGt3gJo82GtL3fWnnJv2TkscpS7nKhIc=", typeof(AlbumDetailDialog));
		pevent.AddUIType("egsMGMv5hVVN+4nF6mhIzp3xQUi60DL7Ha/+2wju9QI=", typeof(LiveListPanel));
		pevent.AddUIType("lVZmGoMdT9lyKBzsnTioKX9arseIPM2p2RH6G/qpTF8=", typeof(LiveDetailPanel));
		pevent.AddUIType("BYYvlAItS4CiaNaRtEVd5QfUXK1ALXpZib1AciIz3sg=", typeof(VipClubPanel));
		pevent.AddUIType("27znFwgUJ1IPLSUgZjv0lLMVFCZNnx7XC9YKRezZXm4=", typeof(LiveUnlockView2));
		pevent.AddUIType("ig22915G3POtCZ0SCFnyTcisvgwfuHs7ng8LMgniZTY=", typeof(SubUnlockUI));
		pevent.AddUIType("z7aWWIX8NW04IXhDAgzOsuO9fD8aUU/SknpZTjqq6cs=", typeof(AlbumLockPanel));
		pevent.AddUIType("o2ZCUsOayMx3UdP9Pzc5kkBZTkxlJhx+ZsTGCqLnMo4=", typeof(UnlockTipsPanel));
		pevent.AddUIType("N62fm8l87kn0sMjIfVKSWkHHDeFbnWV9SsTr/9S+KY8=", typeof(NetworkErrorTipsView));
		pevent.AddUIType("H0XGkpedyMRqBVe1XVQAFDFrydrZUTKZRyFRBJDvdTU=", typeof(GoldRewardPanel));
		pevent.AddUIType("hjipOIsAwqP+SXZWRbAg9sTXzWj1TrbNEixKdkzEM3s=", typeof(ChatChooseUI));
		pevent.AddUIType("kCIuJKrIiDCpJduP29xTlwFaQLkhDEA3gtslXrZMVjo=", typeof(ChatUIController));
		pevent.AddUIType("FfvFI4H7S/xOnL/PcybyNtmydPGEelmD4feiz6Ipelw=", typeof(ChatNumberUI));
		pevent.AddUIType("zqF63xYvFgUPRGqETXDEW+jvhQPXZLaboUJCiVl7WSU=", typeof(ChatUnlockUI));
		pevent.AddUIType("ImIA0awTH6mcb+JAD9Q1cDNH57Kjd4Rp694+1O2Mq5M=", typeof(UnlockLevelNewPanel));
		pevent.AddUIType("6kVi62/yrtXQ3GZognWLzAzRVhKUp4Gq3ZbmztRLvBA=", typeof(BroadcastUI));
		pevent.AddUIType("w05WynJKAUCYEuHHEBzndVNxyBw1mf9CxLgO2AzgAIU=", typeof(EggRewardPanel2));
		pevent.AddUIType("IFalNB/BWsHQFnmBxbmawa9we2KDoNoqThMFujwoM7g=", typeof(H5Panel));
		// Row 63 uses the same GartaZa-qualified type as the readable "ArrowGameUI" row, so both
		// keys resolve to one class. If the namespace qualifier is dropped in one list and not the
		// other, the two keys could reach different types.
		pevent.AddUIType("EVynunayVZEXBksfH358Ch5NKJtknQJ/fHvmC7ughac=", typeof(GartaZa.ArrowGameUI));
		pevent.AddUIType("4sFvaBLfSv0a6Ut8VLsK0Jb7m+//mFN0Wic9+8xK1nY=", typeof(ArrowThemeView));
		pevent.AddUIType("gKQ8Xg4U+D4CK4B7UoUrwHAVdcAElqdKbfsO6qJOMNA=", typeof(ArrowTipsUI));
		pevent.AddUIType("E9T7r36swYICXezTGNgh1ft8i7bUFnLq/PLwEgUOnLQ=", typeof(StatementView));
		pevent.AddUIType("+69ofYl7QsRU8r2mqtQyldk57iXCefv8YhGzi7uufPQ=", typeof(PettyAwardPanel));
		pevent.AddUIType("wTfYaHCkS4A6x2LiWMs/KMBbOMwfdvGBs2sad8i2CKU=", typeof(SavingPotPanel));
		pevent.AddUIType("dcnkcvvJJDXtbur7Fxmjl9GLy191sNRLRVe0BInTuIQ=", typeof(MakeupConfirmPanel));
		pevent.AddUIType("vrxtj+bNLfc2A9+xjPZpmsiDpjzrqS/F9JktoxQgrBo=", typeof(GameAgainPanel));
		pevent.AddUIType("tmY9WqwTsARe1Chy0CK+T+4aPAYte5gVjaeaTZ+J4hY=", typeof(ArrowSettingView));
		pevent.AddUIType("V8X7JbkO7bTSod4WgLz00dretfrkpew7zSfNBHljZNQ=", typeof(ArrowGameResultUI));
		// Row 73 ends the list with RedeemCodePanel, matching the last row of AutoRegisterUIType.
		pevent.AddUIType("8RIbCyeYlt8siDOLnIGU0LPJcsHU6DKx2MBYkUHpO28=", typeof(RedeemCodePanel));
    }

	/// <summary>
	/// Adds a second list of opaque UI controller keys in the shared controller order, constructing
	/// a new controller object for every row. These objects are separate from the ones the first
	/// hashed list and AutoRegisterUICtrl pass to AddUICtrl.
	/// </summary>
	public static void RegisterHashedUICtrlsSecond()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 builds another RewardAniController, the second created by the hashed UI controller
		// lists.
		pevent.AddUICtrl("W8T7g9qr7Bz43tLczPdZDBGU7GvOy2XW9wLcRXUYuVw=", new RewardAniController());
		pevent.AddUICtrl("+V2wFrwP0g2Bf2j85IjUbQx9XV1BR+aPXyWL18+np+A=", new LoginController());
		pevent.AddUICtrl("JXXib0dDUALC3upPY2nxby1uOPi7WxqydyC2l4P6Ptk=", new TipsUI());
		pevent.AddUICtrl("14jWbqVlJsksW5tjXJYs9jQcqWBuriXJWi/3Joy4fsg=", new LoadingController());
		pevent.AddUICtrl("oBB32pKCychIb8tfwLdW4PPAYmZQ3mspYw0TdW3/PHQ=", new AdcomingController());
		pevent.AddUICtrl("3NLDSx9SY7FT4Rf/48UIo9kXMsxWF3fCpU52hG5TWkg=", new MenuUIManager());
		pevent.AddUICtrl("M1eD7fQKwaFcsBNvxmtFngVwnFbMcB3EWwGm0NveQwA=", new LanguageUI());
		pevent.AddUICtrl("h87Mi0Ear89WkW+lBAj7OQjYf/63BHzDOb+S8mPwxn0=", new NetLoadingUIManager());
		pevent.AddUICtrl("bRPn95+5XOrAzAA7AHjAUwVsxwJfREmDUghRgoi8bGU=", new OpenBgController());
		pevent.AddUICtrl("yvE48SAEmk57lT3qBEDCwf4+7fYpwx4oymSklmjaYgQ=", new PrivacyPanelController());
		pevent.AddUICtrl("YJtxDz/OMgHSeIfKB15/EkaQg0nPdTsG0g8nu18D5qE=", new RewardUI());
		pevent.AddUICtrl("MzmKac6zgTAM6ySwPFQha+WRUNdXGDTrX2o8MKd3oc8=", new RainPlayPanel2());
		pevent.AddUICtrl("keaXztMWQ5MOUz3jUIvJfu671s6zDkoaBJ8JY3ZRiJQ=", new ChoosePropController());
		pevent.AddUICtrl("SlUeVr1Sl89NvMkD2lCa1KC+Qeug0xuDnHzJNAzgHLw=", new BuyPropModule());
		pevent.AddUICtrl("y6iY+2xzwJsjBoD2REY/swQ1wrgQnPN3OZu6QIljw20=", new LevelSuccessController());
		pevent.AddUICtrl("oA04MrifZy39pciaUyU+VTwVMNYdZKwutCHB0Lh/EsA=", new BuySlotController());
		pevent.AddUICtrl("QxJWNw0N+2XOlbpq1FkkFF1kA3Mz7FA7YQl9lt2XdH0=", new OpenGameController());
		pevent.AddUICtrl("kwdXQM4GRy8ZygiHqkFaW/2tc1R8no1WwRvVA49liDY=", new NewTaskController());
		pevent.AddUICtrl("IDzWzQLjRVYd1Flo5MiRH68imS8jIAH1eQF+szBDoLQ=", new GetTaskRewardController());
		pevent.AddUICtrl("QdFmbWuNWRlnHDanRCVx+Iq2VG3MWBIAO+BTAGSRJdk=", new RewardBoxPanelManager());
		pevent.AddUICtrl("M6UmEmIjtCLJf8cH6VmxVI+GKXrvMujpvmYxijlYtNU=", new PayloadingController());
		pevent.AddUICtrl("9l10n/5flmYBMaRMkQsW4S//cd5oq+oAvD1U+/Ip6HA=", new FirstRewardUIController());
		// Row 23 constructs a HallUI as a controller. It pairs with "HallUICtrl", not with the
		// "HallUI" key, which belongs to HallPanel in the UI type lists.
		pevent.AddUICtrl("yvERjOUSVTDvw3i9jptYs1BPWjrm1W1Lc3PiwAqbc9c=", new HallUI());
		pevent.AddUICtrl("SDOBn/qJ/B2pQe+kMixxIOWhqqLPror0hMUZci+UJVM=", new FxWindowController());
		pevent.AddUICtrl("T6B0Wxq4uMdTPZGl5sgYRgHB22nx0QiaqIwbNHCK7RQ=", new SignInModule());
		pevent.AddUICtrl("G5tVkbcWBizo40+RHeUOu63ScW65u2J+mNqzjZ2EVsk=", new WheelViewUICtrl());
		pevent.AddUICtrl("T3yJSnOHj+q6roENgXZ9w35fh50Yf1pfOdb53WN5j2Q=", new PassViewController());
		pevent.AddUICtrl("jIZCoFvERyVDhrMLOlT9IV3vDj38ubDQISkQnY2yh0A=", new PassUnlockController());
		pevent.AddUICtrl("HxyB+zTcZ7kXYVmSy08k5NnYf3NqUWfS1nF+MrOql5E=", new BuyGoldManager());
		pevent.AddUICtrl("/nLsHtMB7ICHVSaaYB0E0QQsxLUyFNbNtK4lwl41Bm0=", new MailPanelController());
		pevent.AddUICtrl("yseUWWMGENfr/+wVK81xuG2sLYfm4V/qnB5pJdwpIlE=", new PersonViewController());
		pevent.AddUICtrl("T7nQmYmqbv0b7MoyJ8Ci5zxsVbEHfoboZ6m8RZ3r+sI=", new GuideViewPanelManager());
		pevent.AddUICtrl("3ZrGcvzYL8I+L2z5Fy3C3HyB6HDUcEnQMugx3+0oYDA=", new TipsViewModule());
		pevent.AddUICtrl("8QxIujid10I4pvFICfhAEntofZbJpl7cQAIPPTdB1MU=", new SecretAlbumsController());
		pevent.AddUICtrl("zzsDA6s61brHjGGO/HH1pBt05i4kSJ6vRxt0S+/QjMg=", new SecretUnlockController());
		pevent.AddUICtrl("vV3A0hKQBoT+g6E2S2pj1cgz/FUEs4NQFmZ55/qtPt5=", new SecretAlbumsController2());
		pevent.AddUICtrl("yExMiYosAURZXV2gkkJLtsgkj3VoZEJ7s1oR48wcys3=", new SecretDetailController());
		pevent.AddUICtrl("Hsa0ECfOdFB6phsTudDNXZKGdpgTCOW7s4747B49iSA=", new RecordViewController());
		pevent.AddUICtrl("ie7G9/v+Rqrpetoz8H88169qUUb9IgwV4fldmdWIMj0=", new ThreeDaysGiftModule());
		pevent.AddUICtrl("HfuJygrVYpNAy6+ZLbHLM1EhPbTrQiNn4rAWAqGs1WE=", new RewardMultiplierPopupManager());
		pevent.AddUICtrl("SJ0V9fVyzdoIvQYyc3PnLy0pSLRLfVHa1yLnWb5f8ZM=", new LuckyPackController());
		pevent.AddUICtrl("9k1RkJzVPd5UYqstPPH0b8jn1HhkIBbKTDoe04tzG6g=", new EndUIController());
		pevent.AddUICtrl("zHM8JSJXk1jraWDo0iOd5S13kNeLeS7VNoZEYbdqU+A=", new UnlockLevelModule());
		pevent.AddUICtrl("RwNhybXOTXFTfIz7vy74KJ04phPiRBxSRGbvmxIyoYE=", new AlbumController());
		pevent.AddUICtrl("FoChzsHUMF4pH4MP7TMVCI4bxH/DP/0D5g+FT9+yXiE=", new AlbumDetailUI());
		pevent.AddUICtrl("2grkP4wpZsgIR+rDwA1kEVDmDPZuIb3Xgp7nsk/hf3c=", new LiveUIController());
		pevent.AddUICtrl("wGI0407We2W1+3Z8VTlC2apz/vmlZ7O5TA287kGzeSY=", new LiveDetailUIController());
		pevent.AddUICtrl("yHIDXdiBwnprp0FyqkGCSVsOCNvihdFYrnuWQRmNIwE=", new VipClubController());
		pevent.AddUICtrl("gVC04jbkACixhI3+JUEOC4tzkzOrnkNCoaqvXeuBYN4=", new LiveUnlockController());
		pevent.AddUICtrl("hEDwWoyfEnYN4Cle+NIybW2KtaX571XjDHFAizWjPDA=", new SubUnlockUIController());
		pevent.AddUICtrl("I6965VCzfutgHCXLdOVKzndB72DLuuSU6g1OG16HQGo=", new AlbumLockController());
		pevent.AddUICtrl("o/k6SFhNHboMyUTdyopvJidyE/Oz22Roy+X6Q2Rjjdk=", new UnlockTipsController());
		pevent.AddUICtrl("27sneqoCdiokNVQBdQbKYJ0n8+xzTLbHldF8clLaVag=", new NetworkErrorTipsUIManager());
		pevent.AddUICtrl("PGsBDmL0fCX86M9+h2LyxBuZpT1voGWOBGDl2IUD10o=", new GoldRewardPanelManager());
		pevent.AddUICtrl("4KvFCgW7/qmrzvCKfThAMt+3V7g0FzmcBXIJAg6jn/k=", new ChatChooseModule());
		pevent.AddUICtrl("EYWe253ov1+b+5KgsNoRzB+z+c6rHhXIcigEkrH8mgc=", new ChatUIModule());
		pevent.AddUICtrl("L/Z5+JlllPb49x04hZjrKmE84lup0E3yb9VpdOMsrp8=", new ChatNumberModule());
		pevent.AddUICtrl("YYpwuWAYM7oeAta0AdxD2T3ZMXQaP15fqYeJxPsgE8s=", new ChatUnlockModule());
		pevent.AddUICtrl("SX3X+icxykgJJz2m+pjwkpKPNwn6OYUhLBEP2Y9uvv4=", new UnlockLevelController());
		pevent.AddUICtrl("7wprhAVIsQsP6GvyArdkEJf2MmzoCtAQ+LXOFSHwuZs=", new BroadcastModule());
		pevent.AddUICtrl("aD637y1rjUndK/kRzpIfdK3/QZg8UhXlOVuMT3mb6h4=", new EggViewModule());
		pevent.AddUICtrl("L9CKw/904ytp6I69EL5CZZZZaCKvIF4VKdK20t89z0E=", new H5PanelManager());
		pevent.AddUICtrl("Qdri/gdcdTgbFS9Uw1fVehgmuSAzx28PcXSaLb4QTCw=", new ArrowGameBridge());
		pevent.AddUICtrl("GE18NdxEXTnkLweZ8QpS0f07ubiErw55a9KMksJHego=", new ArrowThemeModule());
		pevent.AddUICtrl("yQM8dtqfntTIfzsDwNUeZyLIMIJXk6doPgPJCrfKd50=", new ArrowTipsModule());
		pevent.AddUICtrl("tfzP7s3b9l2d5PAEdAq5lbQkcPkX97M2W9M319aTHf4=", new StatementModule());
		pevent.AddUICtrl("B55OxAYwmUfS0uVyoqP0M0ozVpJafoW9SJmS+qMehwk=", new PettyAwardUIController());
		pevent.AddUICtrl("x/L91bz0j4OLKSdFEkGTuN8EjaI9iqOJGJB8bJ2fo7M=", new SavingPotController());
		pevent.AddUICtrl("StuqsKYedlWk0gcxV0CqBgXaG5+R5cw8TnO8K3gi5uw=", new MakeupConfirmUIManager());
		pevent.AddUICtrl("hnP6N5biEsCNOP1qg3Ix2OV1Z8KDAyJlDm5iMmFK3YE=", new GameAgainController());
		pevent.AddUICtrl("7Bqr40ZzbyLIWhJY52G53ELkRgK7I2iCUZQoKIDgX0I=", new ArrowSettingModule());
		pevent.AddUICtrl("W3x+aMdOknIGRPop8cl9rLWF8H0E2sXIsimRsUpGoug=", new ArrowGameResultModule());
		// Row 73, RedeemCodeController, ends this list at the shared length of 73.
		pevent.AddUICtrl("+8/9a+NQFfNR0/x3KT+QiBZ7c/rv4j2AtrW2nbzgJ78=", new RedeemCodeController());
    }

	/// <summary>
	/// Adds a third list of opaque UI controller keys in the shared controller order. Each row
	/// again constructs its own object, so after this method and the first two hashed UI controller
	/// methods run, AddUICtrl has been given three RewardAniController objects from hashed lists.
	/// </summary>
	public static void RegisterHashedUICtrlsThird()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the third RewardAniController of the hashed UI controller lists.
		pevent.AddUICtrl("8ITmFtAtw8No2ZwO5Xlgy3fu3XvJfYxOJ1f9/Kyo+p8=", new RewardAniController());
		pevent.AddUICtrl("vkgKZQBFsjSetaSluxp9eHd5xST/VZhz95fueC/GFr8=", new LoginController());
		pevent.AddUICtrl("3/xQnG77yzE7qN0U2OaSDdqEhDPj1aBor5duaFc6BNc=", new TipsUI());
		pevent.AddUICtrl("n+TGvsrgCnytlOlWeISaEQXhnatB49wJXOft141j2gA=", new LoadingController());
		pevent.AddUICtrl("pAZ09CDUQ/p5CIVP7EnwK/xcY3WcWZW8CLxi4/Mz7ko=", new AdcomingController());
		pevent.AddUICtrl("ueiycQ+m8TCeozE5XY0dEvbC2jD/ZGNKcbjsY3JfBkY=", new MenuUIManager());
		pevent.AddUICtrl("GTuVBJd/G1VrMtf5KFtee59P7TBYvkpUhGcAVrqNvj4=", new LanguageUI());
		pevent.AddUICtrl("nOofIfcZe3amhMTMjWoiFVlxxCJy1u1b8EB/L3/Em94=", new NetLoadingUIManager());
		pevent.AddUICtrl("dJhcPTw9g4XTdonU+X7HGUXq/UnIm8vG/MMxtplM9+I=", new OpenBgController());
		pevent.AddUICtrl("6eZY9A7l2BztPk/8TBlhcnll6ZTHUhbZzZVAeAvM7Ic=", new PrivacyPanelController());
		pevent.AddUICtrl("f6fqEybSC2AR4FuJTM9642G+PTNiYhuW0H4neaRfECA=", new RewardUI());
		pevent.AddUICtrl("Ush9pS5OTKZaiYLm9oyN/htdFk2PuCQcjFNCp6uRu7I=", new RainPlayPanel2());
		pevent.AddUICtrl("zzs2hFHVtBNyl9jZ3zSgQ/EoXUdIw5GZo2EZ2wuk+sg=", new ChoosePropController());
		pevent.AddUICtrl("ztAXu1YJrEWpA9r44Eo8V7P/tYM0c2kMqZ3g8LzZB80=", new BuyPropModule());
		pevent.AddUICtrl("nA8LDxzk7eh7GJ5F6Ji5WCTBJwzvd5RaZwsRuCi8ic8=", new LevelSuccessController());
		pevent.AddUICtrl("/A1b0D8tOs4SzQcc1SMjEOOHzPqx+t4lerCnEdM0v78=", new BuySlotController());
		pevent.AddUICtrl("js5I2z3oGPeGWPohcHiFQ+cA1aHwjh4BLjZVj4Uo+90=", new OpenGameController());
		pevent.AddUICtrl("DUeNBttI0/pu1HRYALy0AStjKtJeHs//sEasBpOJcV0=", new NewTaskController());
		pevent.AddUICtrl("XRwUKOt+aJ4t2jIbGsUBcYFTZCL+KX/ueI5WlJzNZ+U=", new GetTaskRewardController());
		pevent.AddUICtrl("Yxb75KiMFqz7i6WE7LTk6kU6hD8lT180nSWwXCjTAl8=", new RewardBoxPanelManager());
		pevent.AddUICtrl("cky4A8odyfU9uCZyhPoBxKlrT2FIKMAUt8dHgtu5gyc=", new PayloadingController());
		pevent.AddUICtrl("iEURn/vgHydwjgJsKOyvoiPss7yDoRZKjKNMA9ZGGoM=", new FirstRewardUIController());
		// Row 23 again constructs a HallUI in its controller role, keeping the HallUICtrl
		// position.
		pevent.AddUICtrl("NP/pP+hiyMhMKPC6JlPryhekXu8GxqTnLscTWJQbUSo=", new HallUI());
		pevent.AddUICtrl("dH44KQJwucEk63BbsFwjOLiB7DHoK31tWwIQIU5wNDA=", new FxWindowController());
		pevent.AddUICtrl("1sZFpxvCyKbqnMobVkg30aPanxIvH0JJAcrOAGCYcrQ=", new SignInModule());
		pevent.AddUICtrl("t0CF6RZ8HfW5RUdLYGIXEso+fXTQIQC2hPymUPTHRlE=", new WheelViewUICtrl());
		pevent.AddUICtrl("KhZkFcNNuye8qVnq2Pfon7K7NiEa/uSVP85lGdbMAfE=", new PassViewController());
		pevent.AddUICtrl("/vUgSv0CT3yDVrgmxxbejRQGnjiRJTYsMs7W9OihUe8=", new PassUnlockController());
		pevent.AddUICtrl("p2jr4taeobBsuZ3ERr3OKfDXBc8uyV/Zv/QYLytalOI=", new BuyGoldManager());
		pevent.AddUICtrl("Bch+Xyv7t3Vl7czYh3LmdP+sBBCbgcHeCBIj4YZxhBE=", new MailPanelController());
		pevent.AddUICtrl("Jbu+fT5v/vQgj2pA/YdRTA6jMH9Wg0aDBqBWGdjV7/M=", new PersonViewController());
		pevent.AddUICtrl("abqyy7NoNo+uD+8LF4HggMDX0uNBBbuhdTt3nhnlHEs=", new GuideViewPanelManager());
		pevent.AddUICtrl("oHbXQ9SFmKZtoNBHlDprhb/VWAEDDLFj/xFWePGXdsk=", new TipsViewModule());
		pevent.AddUICtrl("8qZobhjilZr+R1ufSIZLAq/k5eLYU8pJsIVAby9nclY=", new SecretAlbumsController());
		pevent.AddUICtrl("KQGM55/G8zPaRdNNjxKcgeLawQ+7Jp9BEVccQfkfRb0=", new SecretUnlockController());
		pevent.AddUICtrl("dqO3Jh3xkqDHiKbjRHO6qYW5xtR5iJf9tD8X4+7njTW=", new SecretAlbumsController2());
		pevent.AddUICtrl("E6Vu8WrKtruph+f2Sn6+61ar2G0m+NQCvBRigcpaC5E=", new SecretDetailController());
		pevent.AddUICtrl("89hZsw8HG0RO2GDUyx7b+f+nHMWzKRYb/59wFprIXD4=", new RecordViewController());
		pevent.AddUICtrl("i3kKQHbK29MNrVFRl9H1ZqZso+JWUr3Jwj60b5YEqoY=", new ThreeDaysGiftModule());
		pevent.AddUICtrl("fCFIUhSagzTLSLgG2MWDLqoKcC4leeg5vEB+NxZsPQg=", new RewardMultiplierPopupManager());
		pevent.AddUICtrl("AsrVdoijUQvpbhcNmrbx/buGxYyUe2ACOQ+V1BxLHl8=", new LuckyPackController());
		pevent.AddUICtrl("C68DDe8NpQe4ZEW3YdqfBU6BfJCmsHOHatI8eQ19750=", new EndUIController());
		pevent.AddUICtrl("T7gB6rPkDa7gvdQwNqmgXm+QhZrPjrhbPHyiHNAs+To=", new UnlockLevelModule());
		pevent.AddUICtrl("dadoqdm1Ump0zq/o3ENRwDLeCX34Vc3A/6atN0Hw3bQ=", new AlbumController());
		pevent.AddUICtrl("w5m7jkH2hbo+GyYB389/+Sri6vIifEIf2qeqMgcaKIM=", new AlbumDetailUI());
		pevent.AddUICtrl("8PslQofCfztYTz/cLszhLye0DF8G65FHV5u0mUxSsiM=", new LiveUIController());
		pevent.AddUICtrl("8qIR46o8cWdirprTPWXwDcZ6C1MOyXwEat3r7A7m7gU=", new LiveDetailUIController());
		pevent.AddUICtrl("nBvqjLv9hepCpP1XUb0J8aqm0tJHXxUpJgx5zFGFWXs=", new VipClubController());
		pevent.AddUICtrl("wJQ3IntkUsn1IBBpzCSzrNT5QWgTHL08BcFlr4S4mb0=", new LiveUnlockController());
		pevent.AddUICtrl("S4GXvIbndkVUCdwmT6xcAVjN+FdD8Gej1vscuv6iRDw=", new SubUnlockUIController());
		pevent.AddUICtrl("h1IdSo33Je2D/BMKP5fsWWRkVrfAQnpaGfTli8q7RrE=", new AlbumLockController());
		pevent.AddUICtrl("xKCf/Y4Sc2GnCtNG3V1jPw7DVppMjXxF18IxmBGZIsc=", new UnlockTipsController());
		pevent.AddUICtrl("tWJFn/jvylHw9Q+1bjR9u5CmfQdlrGU2I1klzODaTw0=", new NetworkErrorTipsUIManager());
		pevent.AddUICtrl("5wyQexfERx/4BKlXfsbXo0V1CGscG2IJ/A57nsn+cRU=", new GoldRewardPanelManager());
		pevent.AddUICtrl("pQHNYaMCo8xeXQ9gAw64XIKCh2rS4/DMqYd+CUipVfk=", new ChatChooseModule());
		pevent.AddUICtrl("kpOxfPl1AELSOw2+DAEF7lYeG0d3BkPBEQG4G4SahLU=", new ChatUIModule());
		pevent.AddUICtrl("BxXNcFw7Yw2BRJiX1jHAqIGPsimNDoKMUO9r+L3kvjc=", new ChatNumberModule());
		pevent.AddUICtrl("tle39zOVkhq7DsUzbavq30EPmfToWyj5kkEgbNBrUJw=", new ChatUnlockModule());
		pevent.AddUICtrl("hWHgf3rIdOz9l25/SE8epAWMtq1Lyk9bL71k8XUlSk8=", new UnlockLevelController());
		pevent.AddUICtrl("vSmtDMprZHibrfZQ7aiwQyN7Z0S0o1G7EoVQvWSCdtg=", new BroadcastModule());
		pevent.AddUICtrl("TR7BH6IR2ponPhKd0/5uhg0hzvq+Bpsa1/H6RRunFBg=", new EggViewModule());
		pevent.AddUICtrl("Nh4CzuaQoRGhzRx1kbPoExbJr0O0fBlHgqdIsRaUf38=", new H5PanelManager());
		pevent.AddUICtrl("KvlntPufoHx/vFnw6SWJJAjnL1L30GO6BbtMPkjw+gw=", new ArrowGameBridge());
		pevent.AddUICtrl("TpxLl0w0F3YoM8P3IyheXR4jqC9lLIhZla2vQFNhNI8=", new ArrowThemeModule());
		pevent.AddUICtrl("wkyiTNrx2NPQuCnEDWyW3F3vICRHy6YhFPEBn4XWI8Y=", new ArrowTipsModule());
		pevent.AddUICtrl("/jM11oYRgi1L1F6tA8NMKRbS4mRBD0j2poE36O84Tvk=", new StatementModule());
		pevent.AddUICtrl("lWLF2Ta/VUts89hybPkdUaTYiLLzvoXv6z4wBNqaPRI=", new PettyAwardUIController());
		pevent.AddUICtrl("hmUXoP1z8lZ9l/hON9WKrGPmRBewnAXW3dbt949RcdI=", new SavingPotController());
		pevent.AddUICtrl("tcXsB+F9UzHlMTVcxja4FrSEofNVJWLpX0HDJ4X6xys=", new MakeupConfirmUIManager());
		pevent.AddUICtrl("JSWYceiCy+aTEjJ+ZqgPph7XQwuvfXyQYwOnn7krq+o=", new GameAgainController());
		pevent.AddUICtrl("agk3oJ5GLjG4umBD8uSDtjEcCK63vHunqQgO5dsrLGc=", new ArrowSettingModule());
		pevent.AddUICtrl("ZkgUXXFvCNepEVL0HDmdf3/wbpwi/TKtjY/2lThIVo0=", new ArrowGameResultModule());
		// Row 73 ends this third UI controller list with RedeemCodeController.
		pevent.AddUICtrl("jvncqs8mRcIUMQSmaoeLcGqPZeq8j0RpFWbP4nhyn2A=", new RedeemCodeController());
    }

	/// <summary>
	/// Stores a freshly constructed ctrl object under each readable key, formed as the screen stem
	/// plus "Ctrl". The rows follow the same 80-row order as the hashed ctrl lists. Unlike those
	/// lists, some readable keys here occur more than once. "NewEndCtrl" and "UnlockLevelCtrl" each
	/// occur three times, and "AlubumCtrl" and "AlbumDetailCtrl" twice each. Each occurrence still
	/// builds a new object, and AddCtrl's handling of a repeated key decides which one stays
	/// reachable by that name.
	/// </summary>
	public static void AutoRegisterCtrl()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1, "RewardAniCtrl", pairs with RewardAniManager and with row 1 of the four hashed
		// ctrl lists.
		pevent.AddCtrl("RewardAniCtrl", new RewardAniManager());
		pevent.AddCtrl("GameLoginCtrl", new LoginBackgroundHost());
		pevent.AddCtrl("JoastCtrl", new HallModule());
		pevent.AddCtrl("LoadingCtrl", new LiveUnlockModule());
		pevent.AddCtrl("MenuCtrl", new MakeupConfirmService());
		pevent.AddCtrl("LanguageViewCtrl", new LanguageModule());
		pevent.AddCtrl("AdcomingCtrl", new AdcomingModule());
		pevent.AddCtrl("NetLoadingCtrl", new MenuPrivateService());
		pevent.AddCtrl("OpenBgCtrl", new NewTaskManager());
		pevent.AddCtrl("PrivacyCtrl", new PayModule());
		pevent.AddCtrl("RewardCtrl", new GenericModuleHost());
		// Row 12 is the one readable ctrl key equal to its class name, PreferencesDataReadyCtrl.
		// No "PreferencesDataReady" stem occurs in the model, UI type or UI controller lists.
		pevent.AddCtrl("PreferencesDataReadyCtrl", new PreferencesDataReadyCtrl());
		pevent.AddCtrl("RainPlayCtrl", new PettyAwardModule());
		pevent.AddCtrl("ChoosePropCtrl", new ChatUnlockService());
		pevent.AddCtrl("BuyPropCtrl", new BroadcastService());
		pevent.AddCtrl("GameResultCtrl", new AuxPanelHost());
		pevent.AddCtrl("AddViewCtrl", new AddViewModule());
		pevent.AddCtrl("OpenGameCtrl", new OpenBgManager());
		pevent.AddCtrl("NewTaskCtrl", new EndUIModule());
		pevent.AddCtrl("GetTaskRewardCtrl", new LevelSuccessModule());
		pevent.AddCtrl("RewardboxCtrl", new RewardModelManager());
		pevent.AddCtrl("SignInViewCtrl", new BuyGoldHolder());
		pevent.AddCtrl("PayloadingCtrl", new PassViewModule());
		pevent.AddCtrl("FirstRewardCtrl", new EggRewardSingleton());
		pevent.AddCtrl("HallCtrl", new CoinDisplaySystem());
		pevent.AddCtrl("FXWndCtrl", new FirstRewardHost());
		pevent.AddCtrl("WheelViewCtrl", new WheelHost());
		pevent.AddCtrl("PassViewCtrl", new PassUnlockManager());
		pevent.AddCtrl("PassunlockCtrl", new OpenGameManager());
		pevent.AddCtrl("BuygoldCtrl", new SecretUnlockModule());
		pevent.AddCtrl("MailViewCtrl", new HudHostView());
		pevent.AddCtrl("PersonViewCtrl", new PayloadingModule());
		pevent.AddCtrl("GuideViewCtrl", new GoldRewardSystem());
		pevent.AddCtrl("TipsViewCtrl", new ThreeDaysGiftInstance());
		pevent.AddCtrl("RecordViewCtrl", new PrivacyModuleHost());
		pevent.AddCtrl("ThreeDaysGiftCtrl", new SubUnlockModule());
		pevent.AddCtrl("RewardMulNewCtrl", new RewardBoxModule());
		pevent.AddCtrl("LuckyPackCtrl", new LoadingModule());
		// Row 39 is the first of three "NewEndCtrl" rows, each constructing a NetworkErrorService.
		// The hashed ctrl lists give rows 39, 43 and 49 different key strings.
		pevent.AddCtrl("NewEndCtrl", new NetworkErrorService());
		pevent.AddCtrl("UnlockLevelCtrl", new TipsViewInstance());
		pevent.AddCtrl("AlubumCtrl", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("AlbumDetailCtrl", new BuySlotModule());
		// Row 43 repeats both the key "NewEndCtrl" and the key "UnlockLevelCtrl" from rows 39 and
		// 40, with a new NetworkErrorService and a new TipsViewInstance. These rows must stay in
		// place to keep the readable list aligned with the hashed ctrl lists.
		pevent.AddCtrl("NewEndCtrl", new NetworkErrorService());
		pevent.AddCtrl("UnlockLevelCtrl", new TipsViewInstance());
		pevent.AddCtrl("SecretAlbumsCtrl", new AlbumLockModule());
		pevent.AddCtrl("SecretUnlockCtrl", new SecretDetailModule());
		pevent.AddCtrl("SecretAlbumsNextCtrl", new SecretAlbumsModule());
		pevent.AddCtrl("SecretDetailCtrl", new SecretAlbumsModule2());
		// Rows 49 to 52 repeat the four readable keys from rows 39 to 42 in the same order, each
		// with a new instance of the same class, matching the block the hashed ctrl lists repeat.
		pevent.AddCtrl("NewEndCtrl", new NetworkErrorService());
		pevent.AddCtrl("UnlockLevelCtrl", new TipsViewInstance());
		pevent.AddCtrl("AlubumCtrl", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("AlbumDetailCtrl", new BuySlotModule());
		// Row 53, "LiveCtrl", constructs a SettingModule, the row where the repeated block ends
		// and single keys resume.
		pevent.AddCtrl("LiveCtrl", new SettingModule());
		pevent.AddCtrl("LiveDetailCtrl", new LiveModuleHost());
		pevent.AddCtrl("VipClubViewCtrl", new UnlockTipsHost());
		pevent.AddCtrl("LiveUnlockCtrl", new LiveDetailModule());
		pevent.AddCtrl("SubUnlockCtrl", new SignInController());
		pevent.AddCtrl("ScAlbumLockCtrl", new SavingPotModule());
		pevent.AddCtrl("UnlockTipsCtrl", new UnlockLevelHost());
		pevent.AddCtrl("NetworkErrorTipsCtrl", new NetLoadingService());
		pevent.AddCtrl("GoldRewardCtrl", new ModuleHost());
		pevent.AddCtrl("ChatChooseCtrl", new ChatSystem());
		pevent.AddCtrl("ChatCtrl", new BuyPropService());
		pevent.AddCtrl("ChatNumberCtrl", new ChatChooseService());
		pevent.AddCtrl("ChatUnlockCtrl", new ChatNumberService());
		pevent.AddCtrl("UnlockLevelNewCtrl", new UnlockLevelInstance());
		pevent.AddCtrl("BroadcastCtrl", new ArrowTipsService());
		pevent.AddCtrl("EggViewCtrl", new ChoosePropManager());
		pevent.AddCtrl("H5Ctrl", new GuideViewSystem());
		pevent.AddCtrl("ArrowGameCtrl", new AlbumModule());
		pevent.AddCtrl("ArrowThemeCtrl", new ArrowThemeManager());
		pevent.AddCtrl("ArrowTipsCtrl", new ArrowScoreManager());
		pevent.AddCtrl("StatementViewCtrl", new StatementController());
		pevent.AddCtrl("PettyAwardCtrl", new PersonViewModule());
		pevent.AddCtrl("SaveingPotCtrl", new RewardMultiplierPopupModule());
		pevent.AddCtrl("MakeupConfirmCtrl", new GoldShopHost());
		pevent.AddCtrl("GameAgainCtrl", new GameResultRoot());
		pevent.AddCtrl("ArrowSettingCtrl", new ArrowSettingManager());
		pevent.AddCtrl("ArrowGameResultCtrl", new ArrowGameScene());
		// Row 80, "RedeemCodeCtrl" with RedeemCodeModuleHost, closes the readable ctrl list at the
		// same 80 rows as the hashed ctrl lists.
		pevent.AddCtrl("RedeemCodeCtrl", new RedeemCodeModuleHost());
	}

	/// <summary>
	/// Adds a second list of opaque ctrl keys in the shared 80-row ctrl order, including the
	/// preferences row and the repeated block. Each row constructs a new object, separate from the
	/// first hashed list's object and the readable list's object at the same position.
	/// </summary>
	public static void RegisterHashedCtrlsSecond()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs another RewardAniManager under this list's own key.
		pevent.AddCtrl("5WC+/QZR7iYH6KTZuo/C0eag3fiq0d6CfJDIqby3P84=", new RewardAniManager());
		pevent.AddCtrl("BIGDcsIUPvcXuyjXVawWlaWfcY1lnCYTgjyBdYhFak8=", new LoginBackgroundHost());
		pevent.AddCtrl("qdXVOQtPDtFi5eHvqQYt0HozAxxGsmlnW3DvhpPJb9E=", new HallModule());
		pevent.AddCtrl("Udguf9fdiVaRnyp/ujdqfA+w+lRCTQn2bG3eml+IPZk=", new LiveUnlockModule());
		pevent.AddCtrl("dg+d0Net+Z2prIumh+qtJAVzd+LOGo8EzjgSaf7u9gg=", new MakeupConfirmService());
		pevent.AddCtrl("YpEJqpmapGG3XaqVwWNvgsC6lewRW8tbgJkBn5uPnrs=", new LanguageModule());
		pevent.AddCtrl("toJD9uECimvPFStxcPpCasiQqURZCfcHxa0q/5gExic=", new AdcomingModule());
		pevent.AddCtrl("vu/ePx94ob4vKhz7L1nrhVeW1grmWWGsijwwM9eL08o=", new MenuPrivateService());
		pevent.AddCtrl("TwOzgBwCS1Dv6hUv7fzXa8GlpwEtu0FkjTG04kdt5qM=", new NewTaskManager());
		pevent.AddCtrl("V1GrLKZraVVLhhr7RDK/jmXEcjLk0ZyTwk7y6k5oCII=", new PayModule());
		pevent.AddCtrl("A3LXm1GqxVU7UrWnoEUgW3EmfYL6tL6FtRdpWHh+B+M=", new GenericModuleHost());
		// Row 12 builds another PreferencesDataReadyCtrl. Every ctrl list keeps this row at the
		// same position, even though the other kinds have no partner for it.
		pevent.AddCtrl("fZj30VokPbv/HPaSHPXyfS6XeCfrhodPs1LmOUBs3bw=", new PreferencesDataReadyCtrl());
		pevent.AddCtrl("S9EqCE1OAE3pwYLdvixovyTsKuEF3/j2EKgdCD4DepM=", new PettyAwardModule());
		pevent.AddCtrl("PzlHSsrqL9+XKz4pA6qQh+kmFFNC/LZr2DP3pTD4D+U=", new ChatUnlockService());
		pevent.AddCtrl("R++ehOQd9Tq9Sknaoc/zZheWHhfvJlBDg9tyl/OKrp8=", new BroadcastService());
		pevent.AddCtrl("G1jhFAwMossx2pb3stzKCUCQjZrZ9/YgnloBCKtdRzI=", new AuxPanelHost());
		pevent.AddCtrl("nKq+SO3fWgvzUuYUkFmQphFoV2L9FMUkYcF1sQuaINM=", new AddViewModule());
		pevent.AddCtrl("k2RbBx2CG2E1gqeGEeKQRcla90MG5DWI5ZrmLGmp/1k=", new OpenBgManager());
		pevent.AddCtrl("MhKBLP2JiI9M9i16bD4SfzEv57Ci3M2uLtMig5vv94w=", new EndUIModule());
		pevent.AddCtrl("gk5T/mBkR0DRaPYPt7obpodn+jnCTrZVRdL9KmcF9F0=", new LevelSuccessModule());
		pevent.AddCtrl("/qH4HusTH8zop9465r33c7d8/DT0vckzl/65jWYd2cw=", new RewardModelManager());
		pevent.AddCtrl("dJkQFsL8u3NHLlEbb3xvh9uJcuoJv2hA18SH7VqRZco=", new BuyGoldHolder());
		pevent.AddCtrl("zRLFTazgsbvAiOzGbK7DGo4ysd2q7sO0MM8//nTOGbU=", new PassViewModule());
		pevent.AddCtrl("yIZNXbYh2vrYtymA06HUKABsXijfiB/fThEc3KGyRvI=", new EggRewardSingleton());
		pevent.AddCtrl("bjb+5WFmZG1XtwXzxELgjvsW/ghv8dY/Zm4PpQT+WSU=", new CoinDisplaySystem());
		pevent.AddCtrl("cDcSnaPvx5oI8NEogywaCzCN4Yq0PoJ9YL5+81e/aFk=", new FirstRewardHost());
		pevent.AddCtrl("Xd+CjTBD6wxPZAB/IK28OlMDdHYcznAytJQ85HDUQkg=", new WheelHost());
		pevent.AddCtrl("iHfKo6qN2+2i1DtQPgNdsgJEn1NL8TyPb0/YnAYGm3s=", new PassUnlockManager());
		pevent.AddCtrl("Ibf2qOIYj8Uoh9RHkx/0sDeJ4Sw07/2WOzszWrQ+5ps=", new OpenGameManager());
		pevent.AddCtrl("OL1hyn871Ra63CwEBrM8OCarDUmtw9gzxV7vy+U5Qbn=", new SecretUnlockModule());
		pevent.AddCtrl("oDgP1O9to4G593dawzp5Rj/j/4zZaXbJd/3OrUgpBX8=", new HudHostView());
		pevent.AddCtrl("yEIj5OUoYO2E48Mt9+xufuYmaAE1hBA2wkZc8p/2OZA=", new PayloadingModule());
		pevent.AddCtrl("8fiSgRaUYReCEgf2pkjRi45PxiHBBElDMewin8xuTY4=", new GoldRewardSystem());
		pevent.AddCtrl("qTM8/1rtaFHEUX4ifRmQeXTQY1AvF8/tr05PKnLBShQ=", new ThreeDaysGiftInstance());
		pevent.AddCtrl("xHlMcwzSMKHmdFxwhibGGFyoKvsL/V6RY09PDJ093wM=", new PrivacyModuleHost());
		pevent.AddCtrl("BmleBM0cbaKgwWm6u15niIg3zsqXTwnHGrsPvYIkA6k=", new SubUnlockModule());
		pevent.AddCtrl("lVlqHMjCSj86h1pJk6TWBejHg2ZvFWu2YJbpEg2wIHw=", new RewardBoxModule());
		pevent.AddCtrl("vcAlYfRKwMbsj48P9cAzdeQK1bugnTl/7rO8Mdg4MYk=", new LoadingModule());
		// Row 39 starts the repeated block again, with a NetworkErrorService under a key distinct
		// from those at rows 43 and 49 of this list.
		pevent.AddCtrl("Z96L0n50EJ0GvXrghVzBoGJzLQLbZdsgh6VzQY6O7rM=", new NetworkErrorService());
		pevent.AddCtrl("XQWoFjRg92/6N7TjI1j6kfIbzmQLLq4CA2pL2AHPDnc=", new TipsViewInstance());
		pevent.AddCtrl("zsaDf7OrawF8vQijsPf9LqvhTnK/iqguV6YSyhUebio=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("KDwVXdV63kewzedNJQpRDG0dLCCAnLhEHVQoDZih7F0=", new BuySlotModule());
		pevent.AddCtrl("T916c+GgWDEDB8LyoloITFQGXffxTaqMhNA/gVHQrw8=", new NetworkErrorService());
		pevent.AddCtrl("4In+SJDdKszF+x142sWhwkvbuJFE9WwBM+3vEWHW4DI=", new TipsViewInstance());
		pevent.AddCtrl("WLIRGVzAvHbckDL2MDKyvi58NXUYHcvrHf0Uou4Za+4=", new AlbumLockModule());
		pevent.AddCtrl("GurrP1LRXcqyWbWhykZSSUsg5rHxhqr49mg4N6wjvAK=", new SecretDetailModule());
		pevent.AddCtrl("JUMcYcGLB5MXrcrVrEptorrGWq55t21z2MX/wN7L7hQ=", new SecretAlbumsModule());
		pevent.AddCtrl("ufJJf6bY499nFO35GOUW4A1YUjchbabu0tg3GLf8GQ1=", new SecretAlbumsModule2());
		pevent.AddCtrl("y1AcdYmpDaIkt5j6uFabjBJvjzjUR1HuZvCIbhTCY6c=", new NetworkErrorService());
		pevent.AddCtrl("I78rwyddRlRGkHP8MpHloJDoGtzu4DqD/y4PmSCfjWI=", new TipsViewInstance());
		pevent.AddCtrl("U/HX+SrXZbQoO/JD1FW71Qro3iunhrhDhKjE+E6tNKY=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("AhCoQbnrdbiDZbOz7favqXI5jjfBYbrMOJR1ghNtZns=", new BuySlotModule());
		pevent.AddCtrl("B0xAw6x6Gx5zJqhC0gVVjfgbhRQe/OWhVdsJJXbzpRY=", new SettingModule());
		pevent.AddCtrl("/jisobXr/Pgeb8SbuXj6Mj7nifjnUlwKZp9t0XD2qIA=", new LiveModuleHost());
		pevent.AddCtrl("gJJDmlm01wwejfauOEro3eHX5o9prS6s26E6Fn4rhyc=", new UnlockTipsHost());
		pevent.AddCtrl("x0MaJjVf2IoPfdlaW67SHLeQ8JkPGBbTZJa+uHnBjvM=", new LiveDetailModule());
		pevent.AddCtrl("Bc7m9DDBp4H+XH/s09RRLc8eXu077RiuLUbCn6EgEE4=", new SignInController());
		pevent.AddCtrl("7uZUjcfd6/bpbpuymSoAj0WR6FpjobgYtTfH6f4I4N0=", new SavingPotModule());
		pevent.AddCtrl("TDD97H/DZfEyaAPMUmUVAkUyWg83tetNLjzXjxYB9+E=", new UnlockLevelHost());
		pevent.AddCtrl("jr1maCwTEIEr9yj6nevFUCLEpMyu0KaWRbC+Q+zW2jA=", new NetLoadingService());
		pevent.AddCtrl("cCI+lP6s1TEi2OM/jfCvQnaHbFFdKzK9Fs8jfFXMlVU=", new ModuleHost());
		pevent.AddCtrl("HPeKeq0wUXbucqnV7WYJVAB7zWVpiNNF74B9L4hZ3FU=", new ChatSystem());
		pevent.AddCtrl("Q40ilmY1lUU19mPqgl3QsMbOe9n/L+yUI0SKLbIi7ZQ=", new BuyPropService());
		pevent.AddCtrl("llORX0Nz7svmhy9zJejDkq/NaLreAlYToY5yIatnkhM=", new ChatChooseService());
		pevent.AddCtrl("CM5ULstxbFPfsPN3AHluOoH4feW5M7aU/X69tQDNH34=", new ChatNumberService());
		pevent.AddCtrl("9RtqV5SUxj5gFdotDt4TKB83n7PqrFnVF8AxTbS3UxI=", new UnlockLevelInstance());
		pevent.AddCtrl("kHWC5A4XpuwxP4SkWYmFHmuVlcgtbJNIwZU/1GN5iag=", new ArrowTipsService());
		pevent.AddCtrl("wcecmVwuGQiRs4GqJ7V7jjoT4h8iiuUj4TkjedjRibg=", new ChoosePropManager());
		pevent.AddCtrl("tdzikezrwTx7jTZ66+ggDBmxmVCWaoY34Xm4IwqfML8=", new GuideViewSystem());
		pevent.AddCtrl("Kcn1S9LqoU9RpaOVVGs4+BgWYCY4OSFKVauvczOeMts=", new AlbumModule());
		pevent.AddCtrl("XXZQIfPUOi8PSv7xx/DidkC/CvQ/CYfwp6r1JjouG7M=", new ArrowThemeManager());
		pevent.AddCtrl("c8c43RoWBUPcMBfuOjCDZcg5MnSTPZtT72B5SN4T9eA=", new ArrowScoreManager());
		pevent.AddCtrl("L0t9/7gFWym6xhcP8pm1dyeQXgD7ph81LOTtup28ZMk=", new StatementController());
		pevent.AddCtrl("Oza+77KErMPdCLrNJYxhVqsCIE619OWILEfT0xehjP0=", new PersonViewModule());
		pevent.AddCtrl("YU7TvNrFxKPjmiLz7FEQn4OXDpqbFhRGUTbCa7DZqzw=", new RewardMultiplierPopupModule());
		pevent.AddCtrl("e7xr17ile+U9fWoa0vGb2jczUICS8mFLOo1rpANZ8go=", new GoldShopHost());
		pevent.AddCtrl("7+V3MOY55t0bKV0erPp0X5roM32IK6qJWiCcKzrX4uQ=", new GameResultRoot());
		pevent.AddCtrl("imAq7Hpr9P5McmRolEOfQBkMCRoldYHEO+3VxZy7o0Q=", new ArrowSettingManager());
		pevent.AddCtrl("R3iTS8+I5C7zNTAWx0H1FoFbES3Nx78V3mawjZUuYZE=", new ArrowGameScene());
		// Row 80 ends this second ctrl list with RedeemCodeModuleHost.
		pevent.AddCtrl("ziAhHLBTcZEn2ifwRGr9+fi+Q0CpdXZ/uX1taNdWmcQ=", new RedeemCodeModuleHost());
	}

	/// <summary>
	/// Adds a fourth list of opaque UI controller keys in the shared controller order, constructing
	/// a new controller for each row. Together with AutoRegisterUICtrl, this makes five UI
	/// controller lists of 73 rows each.
	/// </summary>
	public static void RegisterHashedUICtrlsFourth()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the fourth hashed RewardAniController.
		pevent.AddUICtrl("Zn8tufWojnv0KiQ7vXC1jEWShSYvCYTQpX2jJ9Cpy4k=", new RewardAniController());
		pevent.AddUICtrl("GisAGNJHVJMmFAkvZhok3NhDUQDpIDZd+10UdwVmqks=", new LoginController());
		pevent.AddUICtrl("XpohkW+cuf0+8f8a/1VpilnHT4xXy5/59aMcdDPcjr8=", new TipsUI());
		pevent.AddUICtrl("ar7QzPmSbDuKU8H4IRtepvOJHj4XHfOT+yeczIBFymE=", new LoadingController());
		pevent.AddUICtrl("Yz+wQISdkcZaFAIDCafY2UR2gaq+UKhNyzzQ0vagu0U=", new AdcomingController());
		pevent.AddUICtrl("iWCU4WsdIVb3V+MDGu+KU07ChwrDH6MTl2N1SMy+z7k=", new MenuUIManager());
		pevent.AddUICtrl("Wb16qRL3bidUKrJmbKQy27J8gzQZsYFqvYFJB6jZijk=", new LanguageUI());
		pevent.AddUICtrl("hyqqXHXhQVZTYLWZbTym8jCZlU86m5+oPBDrkK5mfns=", new NetLoadingUIManager());
		pevent.AddUICtrl("oHneQfrWZdE7LeC5++f9gNpW1w5DOv7sigIfZfWwqOw=", new OpenBgController());
		pevent.AddUICtrl("4Tr5811k+Fk0xBQNuuasVRNrtViPcDdle/K3+LcA3Io=", new PrivacyPanelController());
		pevent.AddUICtrl("hPTYwe4JInVefdp/JvAxpFXKUon6UF1wA5N3a63/ojM=", new RewardUI());
		pevent.AddUICtrl("54mIxg7rZglIP/kRlrc/isETou2uUo80l2e9W5G3yF4=", new RainPlayPanel2());
		pevent.AddUICtrl("26aXnWhqlWpjSEC6VkvaS1PtqppctYWV+VMvpi0Ld5E=", new ChoosePropController());
		pevent.AddUICtrl("d5s27yCiIlZ9OIllEdXeS4xyB6QNLQElIQKjFDvvPVc=", new BuyPropModule());
		pevent.AddUICtrl("0K9DuhXrK7HKVBwkKyCDJHXkGroD04NJmRDOHf4OGo4=", new LevelSuccessController());
		pevent.AddUICtrl("+zKUYZEjNqFHVtm5Ed36AH9/n1fVglT9K/khBB0Ns7s=", new BuySlotController());
		pevent.AddUICtrl("OY4p+YshklGteHOt+co4vBbNnn5vw7l43pY1mAIyhDk=", new OpenGameController());
		pevent.AddUICtrl("oh1/g7QAdV3tTalcDqYDYcBk7VBvNEx21LAb9Ov5Tns=", new NewTaskController());
		pevent.AddUICtrl("9DoK20q1CBZYQZEhGV1pN5PU151FNMlt0QmuA+WAcfM=", new GetTaskRewardController());
		pevent.AddUICtrl("/i5o1JsoFgtc1/cuoypcd0bjYRchsTbAcJwKQAcEMNg=", new RewardBoxPanelManager());
		pevent.AddUICtrl("z50i6/SVm2u9zEBtPJvKpq02vQEeWtFN+Khk/h3VBFg=", new PayloadingController());
		pevent.AddUICtrl("ph9eBghxgrFH9llVcMiD1NJjk9BHL7l0y9XzTDCdTeg=", new FirstRewardUIController());
		pevent.AddUICtrl("yOjHHDzDnjyzDLknAXzcLySPK7pCMxB3Zuo7Mn02gKo=", new HallUI());
		pevent.AddUICtrl("qXGNhwBnlw/FVhw7dZJzT/jDKKBxk6WU11C2Uohrvn0=", new FxWindowController());
		pevent.AddUICtrl("iw9+kO9UL7z4HPTsF9UB03brOboO3zkWy/iwsLFFhlk=", new SignInModule());
		pevent.AddUICtrl("mJ6vZhTiX6OUa6hUnrl9AU7i25wxBG+s1WfE9qR+C7I=", new WheelViewUICtrl());
		pevent.AddUICtrl("lppTeCabv5SLliaiNuV3EnuuYc9p6SiTLwOQrB5p/xU=", new PassViewController());
		pevent.AddUICtrl("X/W9BGUF27MiRxCb3sx18PCye/YdPEmscsBJIwoTdSI=", new PassUnlockController());
		pevent.AddUICtrl("lhBDQSdzrXbTrawh2Yy1Yo6gu2zuCPgirBGRpby3qQ4=", new BuyGoldManager());
		pevent.AddUICtrl("0e4EzYkzyX0EBCNwjyfT5grmlWlXCTOOGCCUFeEIuhs=", new MailPanelController());
		pevent.AddUICtrl("A51P6ofo2FrXPmfp5YiShT2rmtUiP7fIuna1aZ+zm/w=", new PersonViewController());
		pevent.AddUICtrl("Sgds8tfoXiINOpIYokmokI0P1zZt5PjD5ocwEDJvuiM=", new GuideViewPanelManager());
		pevent.AddUICtrl("o2qf3RugrVVMeMfnrZ4lcM4k25DbZY9lDqgLULhO754=", new TipsViewModule());
		pevent.AddUICtrl("f225F2dLlIfrwbq0NCVXCHQ/Hg7KYko+2wrNm5AmbZ6=", new SecretAlbumsController());
		pevent.AddUICtrl("iCjsGgkvgRLa9n2Tv8sR/qCX9grZ2FfUWtDlcnkIOjL=", new SecretUnlockController());
		pevent.AddUICtrl("5eya01gRW9S5Q22i/I0XVRQR0sYgeOTzLsZB8tAGK70=", new SecretAlbumsController2());
		pevent.AddUICtrl("lyutvd6LSazfg/2NiLEEVYMboStmtDGM+gFQgg1w2yL=", new SecretDetailController());
		pevent.AddUICtrl("N60O0noyEpt7Ji7zpSUhu7nffnbU3I8SkzKWaIG/+nY=", new RecordViewController());
		pevent.AddUICtrl("mVqV1laGvUEI5K/4VaKc06MX3OCua9BaHvs+SJyqGbw=", new ThreeDaysGiftModule());
		pevent.AddUICtrl("LLhZS5BLZTIhPW3vLZa88ZbCxGniGsguiTq4Wkh1pF4=", new RewardMultiplierPopupManager());
		pevent.AddUICtrl("y/PMnUlQQ1iyqb5x/uEthz5Nsdnmr9kS7yrBVZIK6qw=", new LuckyPackController());
		pevent.AddUICtrl("mA8kOcofp0V+a7c5W1YwqAwwG/rEyncbGrmtHo/txac=", new EndUIController());
		pevent.AddUICtrl("vxLZ7rzzvR+la1t6+J+2mfoZSWLu7+jNlwkfEHGJtpE=", new UnlockLevelModule());
		pevent.AddUICtrl("pQ95SX1B6xhz/FRYb/0iegIUI3akY7jPKgtWs9Ssrhw=", new AlbumController());
		pevent.AddUICtrl("tcrU6CVtHLgtMO/ymo9dmuakDVxlQOxCV6ofceo4RMY=", new AlbumDetailUI());
		pevent.AddUICtrl("TjiipSk5VJX4a0h0dMY0mq68zC+fUbd03ZKRe06qzfQ=", new LiveUIController());
		pevent.AddUICtrl("6yikYu23ca1QeGT693jNkXWEwy5rFCb8gC7IlqfYRk0=", new LiveDetailUIController());
		pevent.AddUICtrl("nVOISyHRrfZLH98m7L19ZcQABcnnn4nXAafivu/aBXc=", new VipClubController());
		pevent.AddUICtrl("MhddpO+Bb6TXzOJLNf8Qw7Fi0qfTfGX9yrFJee/uBnE=", new LiveUnlockController());
		pevent.AddUICtrl("Gmf01GDYdUORYfIavT2hApcfDYwIXqS1sl/ZPjf2tek=", new SubUnlockUIController());
		pevent.AddUICtrl("xnExzgs7Y9jtjxVxikpAjRBH4tDgeWi7wz4iAP82C5s=", new AlbumLockController());
		pevent.AddUICtrl("rAhUSwvT9ly7NZ95SDIraB9MLu8U5QlMCHUKzBli2LY=", new UnlockTipsController());
		pevent.AddUICtrl("g3rFgfb0gTxRhRSq2u9zkRO64bIIG4fH/wdClcgqQlk=", new NetworkErrorTipsUIManager());
		pevent.AddUICtrl("Xej1zWypcSrL8Z6O0F9yGQJ5uV+AJa5n8/6C7rHrdCY=", new GoldRewardPanelManager());
		pevent.AddUICtrl("Q7pN8vmlJGlIt+cWffj2oJQpk09x49g3OY3ZbieCeN8=", new ChatChooseModule());
		pevent.AddUICtrl("fXdKFRKAH1xUTxbJPpjq+wfiWohYJLVf4hW5bMy2QcU=", new ChatUIModule());
		pevent.AddUICtrl("PgeYBa7gjhQKN/shzA74oKLeZkUo8IdYwusz/Mezj50=", new ChatNumberModule());
		pevent.AddUICtrl("DVGKNv/lTCdURX0gKZOS0xwYye1Q/JxOgD9Cwq2RTVc=", new ChatUnlockModule());
		pevent.AddUICtrl("p10Te4TCoL2RPvHjcmYvLlhf367qok0RtDu2wKOKesI=", new UnlockLevelController());
		pevent.AddUICtrl("+CZ5zH8XT1p3C1wRCrncGRATaU2ynmwFEAHHSAvgGQc=", new BroadcastModule());
		pevent.AddUICtrl("xC/rS+xjrkEQhDfeRTsH+l+dr48gLBBZuXS7fk8HT5Y=", new EggViewModule());
		pevent.AddUICtrl("8lVN286QLK1kKD0tZ46/1frM6G4xiuaXHpGSeKcw8Qg=", new H5PanelManager());
		pevent.AddUICtrl("NaDs8O0rLM5wAiv47+LyKrXmg4Me4GVnbrW8PP60BTM=", new ArrowGameBridge());
		pevent.AddUICtrl("NjT4xqLO58+fGv0uX+6oPJ5nwsCtbepUO4SBOG7v0Lw=", new ArrowThemeModule());
		pevent.AddUICtrl("/PfCuuosiOb+s+QE4zYIgAyAnZbxRYbISqSLHU2vYa8=", new ArrowTipsModule());
		pevent.AddUICtrl("SUEyZyvuUnLe3ML5ieVwBHsBK+1ROsq3cflvRqFqmU8=", new StatementModule());
		pevent.AddUICtrl("UjS7ogShVB4uK7cVg4w+ZDOGokuDc14Odnr2Mn4L0XQ=", new PettyAwardUIController());
		pevent.AddUICtrl("QnKnVSrO/9qsDb8mgrU05boLExrITczf1qwriasinyI=", new SavingPotController());
		pevent.AddUICtrl("WUPSEOTpOmSHx551szeMwUYQd3P4t6v1pcd+fqN1L4o=", new MakeupConfirmUIManager());
		pevent.AddUICtrl("bpzMP+IjANHQrpIArlYrniBqQ5qqLCmimN1rHWu7wRE=", new GameAgainController());
		pevent.AddUICtrl("mBQHF2tM3iMQpqJJJKpGTpzfXjgyld9CciqnBbjiZhU=", new ArrowSettingModule());
		pevent.AddUICtrl("7YBomk8UM9OMH4kEid997ZccgYtdiN8DNMWkQKXZai0=", new ArrowGameResultModule());
		// Row 73 ends the fourth UI controller list with RedeemCodeController.
		pevent.AddUICtrl("QI1co0Gr/4isiqwSC9q4kqy5bZxh2rdkoWVmiW/yLbI=", new RedeemCodeController());
    }

	/// <summary>
	/// Adds a third list of opaque ctrl keys in the shared 80-row ctrl order. Each row constructs
	/// its own object, so this method alone builds three NetworkErrorService and three
	/// TipsViewInstance objects for the repeated block.
	/// </summary>
	public static void RegisterHashedCtrlsThird()
    {
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the third hashed RewardAniManager.
		pevent.AddCtrl("I22O/nASTKPSVMmc3NEuPiXVR5XK3IKfa1AhBPzv63Q=", new RewardAniManager());
		pevent.AddCtrl("sxMcIZ9zpGjaWoPAhy6baXVMMPuVDwpG6+6TIPBHpuM=", new LoginBackgroundHost());
		pevent.AddCtrl("aFToybQNnrIx37pwWcEXPLS4j7C+796jCNU1sN+Ed5I=", new HallModule());
		pevent.AddCtrl("s59XM0XStGitfcq2VJrsKtdWazi49iR5dUTB39fu0q0=", new LiveUnlockModule());
		pevent.AddCtrl("Zyi8uWnk9+IEJwJBJShPbekL2YkYP9q9e969ABDVkL8=", new MakeupConfirmService());
		pevent.AddCtrl("qx1PLN4ywPJfiTSQ8+NTTfVT9cwUSJQnTf8+iib20S4=", new LanguageModule());
		pevent.AddCtrl("l0OVB9gjj7ZK5iqPC0nJmIpwC73fw6piiCfe3vQ2y2k=", new AdcomingModule());
		pevent.AddCtrl("twX5r01MdNLEPoItHgUcAzal/7bqFE/TmTN/sUSxwhQ=", new MenuPrivateService());
		pevent.AddCtrl("G8HXBVAZSj77OfigQX1EggvaqE42FH6jtiUWGszDjRM=", new NewTaskManager());
		pevent.AddCtrl("fG0SXS4WsxxbwLuxG66RG+/8pmoIc90GQjNPKgMwcTg=", new PayModule());
		pevent.AddCtrl("q+Uk1GrmVPQnjPN1WcyICJP6K9AcIwoIjwwa+seIGCo=", new GenericModuleHost());
		pevent.AddCtrl("T4IFNYq9sQiosUJ8gGisdqtHlwgFoRuI2xtEXsxZLZ8=", new PreferencesDataReadyCtrl());
		pevent.AddCtrl("c8gm1sZSfdZJIidr4I6IJ1+kT4DxECWtZn1abnlSO04=", new PettyAwardModule());
		pevent.AddCtrl("hKMIt0LVr1jJwL7iebCnTJMd/igJrK1jo3lvSfgPXPc=", new ChatUnlockService());
		pevent.AddCtrl("5tjmPIXQ5Yr09rYwUUIzttUN21xTE0XX9aUTyWVmYLo=", new BroadcastService());
		pevent.AddCtrl("ZMf7oMprx8M3dDMT9n0RYUW5c+o0AKPTkw5G4LwcJI4=", new AuxPanelHost());
		pevent.AddCtrl("lfzLikaS7GpGFyTe3zLheJSyg6zydoVkIygNuyTmBhs=", new AddViewModule());
		pevent.AddCtrl("UKR9+bGGGrLNCKMc28T0YS3OSwmYeJsfdmdmHoUxRV8=", new OpenBgManager());
		pevent.AddCtrl("EQiOOrXoxg2Y0N7p0mmIXjSrjlab/IPYCF2CSh/8LZw=", new EndUIModule());
		pevent.AddCtrl("w0QK0ja5rEQHPXHHmbJNDd8I6tqj7sQUhbYxV2V87pw=", new LevelSuccessModule());
		pevent.AddCtrl("o0Imjl61KHr+SU9di7s+VhB1ahcRUvjUgPZMgIdU34s=", new RewardModelManager());
		pevent.AddCtrl("T9UkVou+rinfb9tan2aJynfbR/AR1opQSlEOaGmo86k=", new BuyGoldHolder());
		pevent.AddCtrl("acMNtZboylHGQTehd540GWyCCKwN7nl5S9MMOrBFwDc=", new PassViewModule());
		pevent.AddCtrl("fDHw21jTNI4Q9inPnujZqxz0++efR5x6SpRqw9yQoIE=", new EggRewardSingleton());
		pevent.AddCtrl("gQAlRa5ZwJlNepsXxanaYvlhHbtK2Zg0lHWRxGlwsn8=", new CoinDisplaySystem());
		pevent.AddCtrl("VahOnsKT/MM0Ypklq4W1oLkHyntz5DaoaPGwOcf8MN0=", new FirstRewardHost());
		pevent.AddCtrl("yBvBHVs8n2VkWYfoQHOID7/wCmGmNgxwcaY10eLD/Dc=", new WheelHost());
		pevent.AddCtrl("MrtdkMOXRXxnZBYZXU5n9WihedfxzjeRD1GstAfOgqE=", new PassUnlockManager());
		pevent.AddCtrl("XU+1hBX4SyirjflCIPITIj5AaUFJJUVjhMuAcuuQdZk=", new OpenGameManager());
		pevent.AddCtrl("4XU5DDre570JAEjw0wGkBX8AegUrCVu6DTOCNutBICd=", new SecretUnlockModule());
		pevent.AddCtrl("GF9gqjUFiVpg+ez4+eGOj1tjNGIarjSgHYQDRuKV93s=", new HudHostView());
		pevent.AddCtrl("FRFLdZTG5zj/G2ZrVF8/KMRw7hSl2QBpK7+NsQJDeMs=", new PayloadingModule());
		pevent.AddCtrl("AnDj55YY+pV8/GP+SMlLvkXbgnKm4tY7EeJK1Tg1Nrs=", new GoldRewardSystem());
		pevent.AddCtrl("o5po5HxXkax2WZipdgEhYXPPbCbBBiQfmafWtM0lXEY=", new ThreeDaysGiftInstance());
		pevent.AddCtrl("xqdarWBnQe1J1ftMSi3ED8DoYWnJD/qddUlK1IHd3lE=", new PrivacyModuleHost());
		pevent.AddCtrl("/VHjz6dzAQyNftzrCtjVbOPG8+XD8ny2rL04FhxtbGs=", new SubUnlockModule());
		pevent.AddCtrl("96pP+Er1aE3nVdxLMg6TnXTe8brq+I0K1Swi6jvq8B8=", new RewardBoxModule());
		pevent.AddCtrl("EXDzX4jcIe1epf5uFjGDnSmaoj18sYH+HEQjHdN9Evw=", new LoadingModule());
		// Row 39 begins this list's copy of the repeated block, which recurs at rows 43 and 49
		// with different keys.
		pevent.AddCtrl("Zbw5wRszFJe8A1tF+h/0o6iEwKBHsqNg7/RCRLkDGuA=", new NetworkErrorService());
		pevent.AddCtrl("kwEIWffBgvaGC4B4VTsE/VB/dU69crSyGdnRJvDQ3bk=", new TipsViewInstance());
		pevent.AddCtrl("6Xuy+Babq+YCyho7MSsKs/BF8zqOzCMgTFY/HvBcBbU=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("LseO2okL5rTTjkzzWHmA7c8eNqvcoiodV5GswFuN9qU=", new BuySlotModule());
		pevent.AddCtrl("xGQNapwvKuReP2cAfy/I09VSTtElWtiLnXGC+F8mWUU=", new NetworkErrorService());
		pevent.AddCtrl("l6Yu82sWUaD0UUydOymdJ8jY6gk+JIBqjIHNKqwxhTc=", new TipsViewInstance());
		pevent.AddCtrl("5SFp2QHVZ74Art3UDTpQc9NbMIc7UAdyJsRm6kkm88I=", new AlbumLockModule());
		pevent.AddCtrl("zBY3UfQDHuRtZMuAUgsnCLFSMjKM/gfKUsivCN63zwk=", new SecretDetailModule());
		pevent.AddCtrl("uxrO+WB8cy64MDNUY3nvtzqRbeBXucAGDHBRbFWzs/K=", new SecretAlbumsModule());
		pevent.AddCtrl("ti1RB2EvxmajHhnQ2+9Jcux50MpEwElRSjqnJePy/Lb=", new SecretAlbumsModule2());
		pevent.AddCtrl("uSNYGaP/1wJGvkmIhf3mK9Re/dkUKi8xI7vRaIVuxbw=", new NetworkErrorService());
		pevent.AddCtrl("SdEKxJQ0/stg0xMEO4KTXFS0i9frJDaO8yb16C5ufNc=", new TipsViewInstance());
		pevent.AddCtrl("+Y0+s/Iilp9fMnlAFyr2oSd0FNHj7dAlmnvQbT8WnfE=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("VjsLrkPfajId63e5q/Z3yDBTwLlZq/MLvBkZd1EpYEk=", new BuySlotModule());
		pevent.AddCtrl("lIfq2x9IXUgK4rT4dRZ5pAMHPexV45iqR//xKcby4PM=", new SettingModule());
		pevent.AddCtrl("iy4lIwybqOj1d6539/uWpqB0c0nsc/Ow7z+TIFY0ghc=", new LiveModuleHost());
		pevent.AddCtrl("AsBtR/FVmGheVPbdNSGzTGlKiVF/lgcXO3Q0zQeIkcE=", new UnlockTipsHost());
		pevent.AddCtrl("9Zd0No5OtErbC+qXfRV7zotHtwyqMJhruFULfCHLYNY=", new LiveDetailModule());
		pevent.AddCtrl("wzTonax8vhqWP3Z0q3CaJfhmQcDRhRfF/wl+OEI3KRA=", new SignInController());
		pevent.AddCtrl("qxTUSCzdIQ6JnHZquiO/SLvmhLqJnwU9HSOeov6F114=", new SavingPotModule());
		pevent.AddCtrl("FmXJl5xR+BtEMjY0D6wL20k2fVyzboYLD5YrCT5/EAQ=", new UnlockLevelHost());
		pevent.AddCtrl("xRdTVFoorGntaHVWadAucBjDWMgIeqqo3r2HBSbv3MU=", new NetLoadingService());
		pevent.AddCtrl("IjJv91m2gCGJE29K+C+iPme68XsmSPxKbat1nKCmQ/4=", new ModuleHost());
		pevent.AddCtrl("jLA0NmE3F2FCNz70C1+vrxtInmv9YZ/ZNiSJrUHkgeM=", new ChatSystem());
		pevent.AddCtrl("z3G+SPpr3TCjjzjvCgc+DvzGgFcH2AAqEVsAPK1qIF4=", new BuyPropService());
		pevent.AddCtrl("tVolmqBntK9rbsduKbDPLuV7sXtjKdv3cJM3n2uggjk=", new ChatChooseService());
		pevent.AddCtrl("b9k5sOKkbZQR0eyZEJEBYYzRVzK4pfuMfi0pDTAURMo=", new ChatNumberService());
		pevent.AddCtrl("647/T3YfTEENHGmSPEHm35HWE5pJT4DJ3qwxtHtgZP0=", new UnlockLevelInstance());
		pevent.AddCtrl("jSGugpKy6m2EFiScPGhQPEdKe1kBqYGbDTVwyu2Yxa0=", new ArrowTipsService());
		pevent.AddCtrl("t2sFGpNkTN/rpRYzK+SNdVz0bTHkCvvjoBJ0XUEff+w=", new ChoosePropManager());
		pevent.AddCtrl("UHbk0GM1qOL9nG1bk01wKaj6bfgqlMmtcCF6gfDvncw=", new GuideViewSystem());
		pevent.AddCtrl("JSnitP+8EidMijNInJ9QUqFLtUeyh8G7rTdgQrom8g4=", new AlbumModule());
		pevent.AddCtrl("/qE2aWq8KevoRqygYYEQ0NAn4KU5VhqeaCcHyFzPbCU=", new ArrowThemeManager());
		pevent.AddCtrl("mCRJ+mnm5+UhyV5r2yFaKyaPcZNGTdSoh5cBQ7Rhjhk=", new ArrowScoreManager());
		pevent.AddCtrl("2oYHPDcVZ+pA+4Nv967DRszboc1d2d5KT6By0uWjMMA=", new StatementController());
		pevent.AddCtrl("O0WRVBkd9BEoh1NLyWSx2dO7dtm/wbsBqL3tlqKUBZw=", new PersonViewModule());
		pevent.AddCtrl("ysM0sR1vLK/nkKTWhZOA6u+Z/iktVwB5io+rXDBdbpM=", new RewardMultiplierPopupModule());
		pevent.AddCtrl("greABjD/u2SOx/EvHeV7FTwCpgmW229zwrsnjcPQfok=", new GoldShopHost());
		pevent.AddCtrl("IRBTzhJ6uvDdmptlZdFcpRSWIC62Zf2nRw1EdNguoL0=", new GameResultRoot());
		pevent.AddCtrl("SGgODJGsA8JHtiv8PwkO8F6BeC2wUNO7E6yGBDVFF68=", new ArrowSettingManager());
		pevent.AddCtrl("+d0c/cNQE2eTXeb/OgBnPv9TFla1cw34lVL45SX+jAE=", new ArrowGameScene());
		// Row 80 ends the third ctrl list with RedeemCodeModuleHost.
		pevent.AddCtrl("n3sCYe0QLQ5tEJlSadOBEkRIBeEvwPmG0CRncFcuQpU=", new RedeemCodeModuleHost());
    }

	/// <summary>
	/// Stores a new model object under each readable key, formed as the screen stem plus "Model",
	/// in the same model order as the four hashed model lists. The key text names a stem, not a
	/// class, so several keys spell out class names that are registered under other keys.
	/// </summary>
	public static void AutoRegisterModel()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 is one of the rows whose key and class share text, "RewardAniModel" with
		// RewardAniModel.
		pevent.AddModel("RewardAniModel", new RewardAniModel());
		pevent.AddModel("GameLoginModel", new LoginBackgroundView());
		pevent.AddModel("JoastModel", new TipsQueueModel());
		// Row 4 binds "LoadingModel" to a LiveUnlockModel. The LoadingModel class is constructed
		// at row 37 under "LuckyPackModel".
		pevent.AddModel("LoadingModel", new LiveUnlockModel());
		pevent.AddModel("MenuModel", new MenuModel());
		pevent.AddModel("LanguageModel", new LanguageModel());
		pevent.AddModel("NetLoadingModel", new NetLoadingModel());
		// Row 8 binds "OpenBgModel" to a NewTaskModel. Row 16 binds "OpenGameModel" to an
		// OpenBgModel, and row 17 binds "NewTaskModel" to an EndUIPanel. These keys are labels,
		// not class names, so a lookup by "OpenBgModel" returns a NewTaskModel object.
		pevent.AddModel("OpenBgModel", new NewTaskModel());
		pevent.AddModel("PrivacyModel", new SubPanelView());
		pevent.AddModel("RewardModel", new GenericModel());
		pevent.AddModel("RainPlayModel", new PettyAwardConfig());
		pevent.AddModel("ChoosePropModel", new ChatUnlockHandler());
		pevent.AddModel("BuyPropModel", new BroadcastPanel2());
		pevent.AddModel("GameResultModel", new AuxPanelView());
		pevent.AddModel("AddViewModel", new AddViewView());
		pevent.AddModel("OpenGameModel", new OpenBgModel());
		pevent.AddModel("NewTaskModel", new EndUIPanel());
		pevent.AddModel("GetTaskRewardModel", new LevelSuccessView());
		pevent.AddModel("RewardboxModel", new RewardModel());
		pevent.AddModel("PayloadingModel", new PassViewModel());
		pevent.AddModel("FirstRewardModel", new EggRewardSubModule());
		pevent.AddModel("HallModel", new CoinDisplayData());
		pevent.AddModel("FXWndModel", new FirstRewardView());
		pevent.AddModel("SignInViewModel", new BuyGoldSubController());
		pevent.AddModel("WheelViewModel", new WheelView2());
		pevent.AddModel("PassViewModel", new PassUnlockModel());
		pevent.AddModel("PassunlockModel", new SharedUiModel());
		pevent.AddModel("BuygoldModel", new SecretUnlockPage());
		pevent.AddModel("AdcomingModel", new AdcomingView());
		pevent.AddModel("MailViewModel", new HudSubView());
		pevent.AddModel("PersonViewModel", new PersonViewModel());
		pevent.AddModel("GuideViewModel", new GuideViewModel());
		pevent.AddModel("TipsViewModel", new ThreeDaysGiftSubView());
		pevent.AddModel("RecordViewModel", new RecordViewModel());
		pevent.AddModel("ThreeDaysGiftModel", new SubUnlockSubsystem());
		pevent.AddModel("RewardMulNewModel", new RewardBoxSubModule());
		// Row 37 pairs "LuckyPackModel" with the LoadingModel class, the other half of the row 4
		// case above.
		pevent.AddModel("LuckyPackModel", new LoadingModel());
		pevent.AddModel("NewEndModel", new NetworkErrorModelBase());
		pevent.AddModel("UnlockLevelModel", new UnlockLevelSubView());
		pevent.AddModel("AlubumModel", new AlbumDetailPageLogic());
		pevent.AddModel("AlbumDetailModel", new BuySlotView());
		pevent.AddModel("LiveModel", new SettingModel());
		pevent.AddModel("LiveDetailModel", new LiveSubModule());
		pevent.AddModel("SecretAlbumsModel", new AlbumLockState());
		pevent.AddModel("SecretUnlockModel", new SecretDetailPage());
		pevent.AddModel("SecretAlbumsNextModel", new SecretAlbumsState());
		pevent.AddModel("SecretDetailModel", new SecretAlbumsPage());
		pevent.AddModel("VipClubViewModel", new UnlockTipsView());
		pevent.AddModel("LiveUnlockModel", new LiveDetailModel());
		pevent.AddModel("SubUnlockModel", new SignInViewModel());
		pevent.AddModel("ScAlbumLockModel", new SavingPotState());
		pevent.AddModel("UnlockTipsModel", new UnlockLevelView2());
		pevent.AddModel("NetworkErrorTipsModel", new NetworkErrorModel());
		pevent.AddModel("GoldRewardModel", new ModuleHostView());
		pevent.AddModel("ChatChooseModel", new ChatSubsystem());
		pevent.AddModel("ChatModel", new BuyPropPanel());
		pevent.AddModel("ChatNumberModel", new ChatChooseHandler());
		pevent.AddModel("ChatUnlockModel", new ChatNumberHandler());
		pevent.AddModel("UnlockLevelNewModel", new UnlockLevelSubViewHolder());
		pevent.AddModel("BroadcastModel", new ArrowTipsPanel());
		pevent.AddModel("EggViewModel", new ChoosePropLayer());
		pevent.AddModel("H5Model", new H5ViewModel());
		pevent.AddModel("ArrowGameModel", new AlbumSubsystem());
		pevent.AddModel("ArrowThemeModel", new ArrowThemeModel());
		pevent.AddModel("ArrowTipsModel", new ArrowScoreModel());
		pevent.AddModel("StatementViewModel", new StatementViewModel());
		pevent.AddModel("PettyAwardModel", new PersonViewInfoModel());
		pevent.AddModel("SaveingPotModel", new RewardMultiplierPopupView());
		pevent.AddModel("MakeupConfirmModel", new GoldShopView());
		pevent.AddModel("GameAgainModel", new GameResultView());
		pevent.AddModel("ArrowSettingModel", new ArrowSettingModel());
		pevent.AddModel("ArrowGameResultModel", new ArrowGameScreen());
		// Row 73, "RedeemCodeModel", ends the readable model list at the same length as the four
		// hashed model lists.
		pevent.AddModel("RedeemCodeModel", new RedeemCodeModel());
	}

	/// <summary>
	/// Adds a fourth list of opaque ctrl keys in the shared 80-row ctrl order, with each row
	/// constructing its own object. With AutoRegisterCtrl, this makes five ctrl lists that must
	/// stay aligned row for row.
	/// </summary>
	public static void RegisterHashedCtrlsFourth()
	{
		ModelKey pevent = ModelCenter<ModelKey>.Instance;

		// Row 1 constructs the fourth hashed RewardAniManager.
		pevent.AddCtrl("BcqdbdcZSrc7uSn0MMuzabW5EgLECsMOfJfXu/0iWq0=", new RewardAniManager());
		pevent.AddCtrl("mAIsCr6QHRpihaH5iVkL0AecjTCde7j7B47xP0GOuhk=", new LoginBackgroundHost());
		pevent.AddCtrl("XntbLZ+pqiSb96A+acmFI4wGtGCVKg8cSjEDL5/d2dQ=", new HallModule());
		pevent.AddCtrl("y4iaDf3dMV3xaJSm23mRPQnOszrZWYM0az/jbqZ7hb4=", new LiveUnlockModule());
		pevent.AddCtrl("Hstz4C93Ja7VV28slmlA0Z/FJtEpnvtxBGahvfrDt3Y=", new MakeupConfirmService());
		pevent.AddCtrl("49WIEAWxDZGoBWWC6ledAv8RzuBUs5R/0ALcyNVotBE=", new LanguageModule());
		pevent.AddCtrl("n/hJwOEvy+64lCkkOXiHrcifvej01yEvQQg/A9RFuz8=", new AdcomingModule());
		pevent.AddCtrl("UVTi8Q3dIM9G4Ci/inBGV3sv/zaqyxzI1hp/2PDIGXI=", new MenuPrivateService());
		pevent.AddCtrl("2OnS5ZWVn+t+7qIUrmGk0MLniKVFhZWFNxob815I330=", new NewTaskManager());
		pevent.AddCtrl("xrXmoZ1hwuWQFLe8KAcZdHWuFQhAdC1TU02tenmrjDY=", new PayModule());
		pevent.AddCtrl("DyRO+XsDMmElohUwztldLwGmfbAy1j1RiJNNULNHa+Q=", new GenericModuleHost());
		// Row 12 holds PreferencesDataReadyCtrl, at the same position as in the other ctrl lists.
		pevent.AddCtrl("iIGtBLkf+XJ7tOOdX/2Eeu9+edMt3AM45vxx57Xirt4=", new PreferencesDataReadyCtrl());
		pevent.AddCtrl("NjCoTSxYduGsCzR+86Dyig7TYDXNmLasfXQdvK4RvZk=", new PettyAwardModule());
		pevent.AddCtrl("BgRnLlU3TpcIlyYip4VFRgrm2OGBeBCeefvPtzu5M5s=", new ChatUnlockService());
		pevent.AddCtrl("TZt37jjDNdaFySw2cZQE9y/Wssg42xeN9Mm1WWeWW04=", new BroadcastService());
		pevent.AddCtrl("ZIvUDA1WDUewAly3TNos5ffYiGQHa2Jyg+r5bw7cbu8=", new AuxPanelHost());
		pevent.AddCtrl("bt7R5r/36djIaxc2fl9BGp3QYY8N9kf5KWKII1yeONM=", new AddViewModule());
		pevent.AddCtrl("k21JbQhFJQDusJycUyvzJKjf0j173+F3lti9XW7Geyo=", new OpenBgManager());
		pevent.AddCtrl("MkOjERXTEVeqYaBcWqul/m5ken3L+1i0i9LXL4jIkSg=", new EndUIModule());
		pevent.AddCtrl("NXFqD4fiDtXNepMaPoUd6zO+7gpL/l436++FQ/zizuI=", new LevelSuccessModule());
		pevent.AddCtrl("0Hgm6ECVdoxWpa9QZz12BbTr/MnZhtw3EzMjmFzK2es=", new RewardModelManager());
		pevent.AddCtrl("rLBKxV40qp1IYrSmTg3Prnl/jxDmBQlJm+/VDXLdL4s=", new BuyGoldHolder());
		pevent.AddCtrl("y8OktvOwp39AX4F20jboBWN1H907yAWnpwEpb1+dKms=", new PassViewModule());
		pevent.AddCtrl("MijbimkYu8jYD8+Gg5J2ZQbPqf29UlACvv0P8YY3H6M=", new EggRewardSingleton());
		pevent.AddCtrl("NBVDqltenEu5VwQr+X4jFIrEaY/zLa3g19jMawjJQqE=", new CoinDisplaySystem());
		pevent.AddCtrl("7yxSbk7MCqgzXkNmTiQJP9r6Z8HNkLAGaGPSgpExQvA=", new FirstRewardHost());
		pevent.AddCtrl("FGM8zCu1xr66wVyU6kaSs86MkA1hgNNfe0wF6/mHFgI=", new WheelHost());
		pevent.AddCtrl("G1JR6ug8FCU0qAcMMxscIdEftAWgNI6Uj9xR36/axTI=", new PassUnlockManager());
		pevent.AddCtrl("qlp5mPWnypJ4a9m5eMYrYC/kGtrTEWLnw71bC+s0dlo=", new OpenGameManager());
		pevent.AddCtrl("49Uk0yLOXSdGHVb3M8OeyLQmn3bJ13+Z+CVVU5w/crS=", new SecretUnlockModule());
		pevent.AddCtrl("9X/Vo2VSvqu474WxhC2L7qGSWvuEq5n4dsjhD6/03pU=", new HudHostView());
		pevent.AddCtrl("e0g/3P94Y14xBBLQZa0Uygbmlblkq79J5d0snHGv/MM=", new PayloadingModule());
		pevent.AddCtrl("EfA2O+6v7igu/MmAmciTyLQWCMleJDDPifX2IkvH7II=", new GoldRewardSystem());
		pevent.AddCtrl("CE6/dXfY21f3bYpn4T+vHUpk6FqmMmTsv2ay+LjM3Gc=", new ThreeDaysGiftInstance());
		pevent.AddCtrl("EEd3SwkeUds7sdHxmsjuSUXZ1+ffkdzV6dK1ECXjnys=", new PrivacyModuleHost());
		pevent.AddCtrl("kCNXmcdkEywTDB/0YHNS9nhpst/09Yh+a6JhN2hBtVg=", new SubUnlockModule());
		pevent.AddCtrl("EqZgd3FUgeHFq9TSced0dn++l7wwvzabm9guJQPcw9I=", new RewardBoxModule());
		pevent.AddCtrl("V8fiuRLbhSTn0RlJILUMhC3qt6mp+CdScMXbmCVc3ek=", new LoadingModule());
		// Row 39 starts this list's copy of the repeated block: NetworkErrorService,
		// TipsViewInstance, AlbumDetailInstanceHolder and BuySlotModule, repeated at rows 43 to 44
		// and 49 to 52.
		pevent.AddCtrl("5wJ7qgS6Y6Q5c9Repux65cyq9xgkGShen5BJTf/s/os=", new NetworkErrorService());
		pevent.AddCtrl("9DBhHjlif3OHE3A2JMmrhEr2zHtlxcTN2R0KdHEWpEw=", new TipsViewInstance());
		pevent.AddCtrl("dElqdopcq2kqg5ERqfI61uTFAwkggyYua5NEHFgLAXE=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("biPB2l81+e1KYlHhNLMk5uM0j6wSmyzxIzsK9hePER4=", new BuySlotModule());
		pevent.AddCtrl("giCihjBfdq/LFb+9MkT6uG9eOSR8VV7T9tC3JCoC1ro=", new NetworkErrorService());
		pevent.AddCtrl("UTJfFBCdtYO93+D83G6+3kBShrlV7aIswc6PYKdShcg=", new TipsViewInstance());
		pevent.AddCtrl("PwRs/+Xmp9KotWacdGH3iBHZ49h7HGVkkDJSQQ5V3Go=", new AlbumLockModule());
		pevent.AddCtrl("Why54dB/+YnacAXojeN5MRnFJj2kgB1vhqplq0Uxc8T=", new SecretDetailModule());
		pevent.AddCtrl("2fcUHBZzhkIviD7GY6Yze9jjynOIKewikis1+F6WxjE=", new SecretAlbumsModule());
		pevent.AddCtrl("8L7CmcVrf9dZ++ihvlMR2WubXrX5qLnTZKEPX+nNStt=", new SecretAlbumsModule2());
		pevent.AddCtrl("wunVTf5SyB43soUKIRQuRIJfz2sLJEgzcfyKLsiw0PQ=", new NetworkErrorService());
		pevent.AddCtrl("+VAklLDJ29gbGmpJN0Go62VOiIe9l5CdoaHbAceaVYc=", new TipsViewInstance());
		pevent.AddCtrl("4ZAR0PCZk7iE91Dxuf78MFOfyHonSTdiwIbzDu7ZEIE=", new AlbumDetailInstanceHolder());
		pevent.AddCtrl("xONnpi/Y+su6zwPGRp/koqWqrijR21+YWa8QaqaEyqo=", new BuySlotModule());
		pevent.AddCtrl("5s8t1pdWAXuk/b9XRnEbIaJQaUMr56/phM5NgMeQJDY=", new SettingModule());
		pevent.AddCtrl("BVjfd3ENC06pM4PUGwdS55TuyFYah3//H0NRyAmAsxQ=", new LiveModuleHost());
		pevent.AddCtrl("2IlS7ZKkr5RFGpn4ZNvNfHxl69nIzht92d9XLrxCRSk=", new UnlockTipsHost());
		pevent.AddCtrl("f277kbVkVPA/MxAA7oeaRHbVS6OV2kwJbtQUskyB2AM=", new LiveDetailModule());
		pevent.AddCtrl("1XB49d88xhgQ+5mUvhuPUUQTt+b2opOlIvIj4FCho70=", new SignInController());
		pevent.AddCtrl("Ww0qfg+lZDkOM5KZQLhLU0XCbTjJ8Qwy3NLS7Rnmx28=", new SavingPotModule());
		pevent.AddCtrl("V9s4sfAQQp+uftfCEPplaqbPmo0za/RpAPiiPNN3ICg=", new UnlockLevelHost());
		pevent.AddCtrl("ayNBZH+aYjV/zolLGkki4W1nRklLOjvs586w924GzDc=", new NetLoadingService());
		pevent.AddCtrl("Xa9W7bgA6wxsZQ1l4alPttbAzmsw1twx6FV9selqxnk=", new ModuleHost());
		pevent.AddCtrl("AlLtavM1KWx8OtzmLNULPn75Ia43YAeG0iQEY4M6IgI=", new ChatSystem());
		pevent.AddCtrl("npRijrvkw6CXYe72+vYFEkk/MvBJGEGhS2aYzjDF6UI=", new BuyPropService());
		pevent.AddCtrl("F9pHl3N8gpk2gBbWchCM2x/yGUQHMriGU8BDVUz1cNE=", new ChatChooseService());
		pevent.AddCtrl("eKveH69tns28mLnIAWsvOtm8rz2rpTvlIcFEsjgtTUE=", new ChatNumberService());
		pevent.AddCtrl("EEVdxjFsLLFTTIdvePCE55EJe49FMiXTcPn+7inslI8=", new UnlockLevelInstance());
		pevent.AddCtrl("S3i3vA1oCGyQ/epfHctsMDxcIS+xvfvdH4pWOG4+h2c=", new ArrowTipsService());
		pevent.AddCtrl("t/ckADjH2ikADv9HSMa1pIzNsczKZd6NfdqcghHQ/lE=", new ChoosePropManager());
		pevent.AddCtrl("doKnJads93SC+C6ivrOVWdSxq6GMupxSGZaDXipXFzA=", new GuideViewSystem());
		pevent.AddCtrl("EK3RxR6P/B/VPErSNjvPyUVDrmAkXcW75VUMEemZSSo=", new AlbumModule());
		pevent.AddCtrl("4f6SEOHPOkW0i8tQcMoc3se5Geeptgyz6BbfyYPrNjw=", new ArrowThemeManager());
		pevent.AddCtrl("8h/wN6i+6HYIaKuYkXVKGzguSjCAYoEq8t8oyu9xwcg=", new ArrowScoreManager());
		pevent.AddCtrl("VY9dUNnkNQjRo95AC3Qhc8vEkFWhBruQnsZFyZYdhpY=", new StatementController());
		pevent.AddCtrl("p+JCARj6QVP4QV7dg0Affb60/yrgbCdP08yyE59scbQ=", new PersonViewModule());
		pevent.AddCtrl("HEeZKDEfW9GDPVxfp94MXabHCuEdXLY7u/MuS0gttIs=", new RewardMultiplierPopupModule());
		pevent.AddCtrl("0KrBO6f2TJ5ZLaejD8en9b9UbNhhj5bAkV5sPvEPiFU=", new GoldShopHost());
		pevent.AddCtrl("idCP/B3Rta96bIjvtBIr9Es4i/PB2ypBFAGpSYoOrUk=", new GameResultRoot());
		pevent.AddCtrl("pVIaPjir2O6evF31B6YLfzJ48riElJStpk7oHCdsJWw=", new ArrowSettingManager());
		pevent.AddCtrl("vz5KYvjtu6BgnFUEfjQ5bfUqFxEb9MUQvm2X6sK7xzI=", new ArrowGameScene());
		// Row 80, RedeemCodeModuleHost, closes the last ctrl list at the shared length of 80.
		pevent.AddCtrl("lvA2yVuph0S9UljoP48ucRR6Jv1VFFDKeDqkilXR3aQ=", new RedeemCodeModuleHost());
	}
}
