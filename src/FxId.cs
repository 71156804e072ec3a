/// <summary>
/// Effect ids; the name is the asset bundle and asset name. Ids below 100 are Spine effects, the
/// others particle effects (FXManager).
/// </summary>
public enum FxId
{
    fx_login,
    fx_login_btn,
    fx_play_button,
    fx_btn_album,
    fx_btn_live,
    fx_btn_secret,
    fx_btn_vip,
    fx_btnchat,
    fx_broad,
    fx_chatunlock,
    fx_chatunlock1,
    fx_chatunlock2,
    fx_egg,
    fx_egg_light,
    fx_first_reward,
    fx_hand_pre,
    fx_saving,
    fx_secret_girl,
    fx_three_gift,
    fx_wheel,
    fx_win,
    fx_winstar,
    gamwin,
    fx_ui_jinbi_click = 100,
}
