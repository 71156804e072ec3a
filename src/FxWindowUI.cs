/*
 * Hosts a window on the animation layer that plays particle or Spine effects taken from FXManager.
 * OnShow caches the view's transform as the parent for effects, so PlayFx needs the window to be
 * shown first. PlayFx parents and positions the effect and raises its sorting order. After the
 * requested duration it runs the end callbacks, hands the effect back to the manager and returns
 * the FxPlayData to its pool. FxPlayData.Get and Release fill and reset those pooled request
 * objects.
 */
using UnityEngine;
using DG.Tweening;
using GartaZa;

public class FxWindowUI : UIBase
{
    private FxWindowController mUI;

    private FirstRewardView m_Model;

    private FxView m_View;

    private Transform _fxParent;

    public FxWindowUI(FxWindowController ui) : base(ui)
    {
        uiName = "FXWndUI";
        mUI = ui;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Fx_502";
        config.assetName = "com_FX";
        config.layerType = UILayer.Animation;
    }

    protected override void OnShow(object obj)
    {
        _fxParent = m_View.displayObject.cachedTransform;
    }

    protected override void OnInitialize()
    {
    }

    protected override void OnHide()
    {
    }

    #region   特效层级
    /// <summary>
    /// Raises every renderer under the object by 300 and returns one delegate that lowers each by
    /// 300 again, so an order of 5 becomes 305 and then returns to 5. The delegate is null when
    /// there are no renderers.
    /// </summary>
    System.Action OnMakerLayer(GameObject m_fxPrefab)
    {
        System.Action cb = null;
        var renders = m_fxPrefab.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            var render = renders[i];
            if (render != null)
            {
                render.sortingOrder += 300;
                // The render variable is declared inside the loop, so each lambda captures its own
                // renderer.
                cb += () =>
                {
                    render.sortingOrder -= 300;
                };
            }
        }
        return cb;
    }
    #endregion

    #region 面板方法

    /// <summary>
    /// fx播放接口
    /// </summary>
    public void PlayFx(FxPlayData fxPlayData)
    {
        GameObject obj = null;
        Transform tsf = null;
        System.Action recFx = null;
        // Both branches produce the effect object, its transform, and a recycle action that
        // returns that same instance under the same fx type.
        if (fxPlayData.isParticleSystem)
        {
            //创建fx
            var system = FXManager.Instance.GetFx<ParticleSystem>(fxPlayData.fxType);
            system.Play();
            obj = system.gameObject;
            tsf = system.transform;
            recFx = () =>
            {
                FXManager.Instance.RecFx(fxPlayData.fxType, system);
            };
        }
        else
        {
            var system = FXManager.Instance.GetFx<Spine.Unity.SkeletonAnimation>(fxPlayData.fxType);
            tsf = system.transform;
            obj = system.gameObject;
            recFx = () =>
            {
                FXManager.Instance.RecFx(fxPlayData.fxType, system);
            };
        }

        //拿到特效fx
        tsf.SetParent(_fxParent);
        obj.SetLayer("UI");

        System.Action cb = OnMakerLayer(obj);

        // Restoring the sorting order is added to the end callback, so it runs before the effect
        // is recycled.
        fxPlayData.endEvent += (arg) =>
        {
            cb?.Invoke();
        };

        //设置特效位置
        Vector3 pot = GameHelper.FguiPotToUnityTrfLocalPot(fxPlayData.startPot);
        tsf.localPosition = pot;
        // size multiplies unit scale directly, so the default of 100 gives a scale of 100 on each
        // axis.
        tsf.localScale = Vector3.one * fxPlayData.size;
        tsf.localEulerAngles = Vector3.zero;


        fxPlayData.startEvent?.Invoke(obj);
        // The true argument makes the delay ignore the time scale. Once the delay ends, the
        // request goes back to the pool, so callers must not keep using fxPlayData.
        DOVirtual.DelayedCall(fxPlayData.duration, () =>
        {
            fxPlayData.endEvent?.Invoke(obj);
            recFx?.Invoke();
            FxPlayData.Release(fxPlayData);
        }, true);
    }


    #endregion

    #region UI框架


    protected override void BindView()
    {
        m_View = baseUI as FxView;
    }

    #endregion
}

public class FxPlayData
{
    public float duration;
    public FxId fxType;
    public Vector2 startPot;
    public System.Action<GameObject> startEvent;
    public System.Action<GameObject> endEvent;

    /// <summary>
    /// Release resets duration, callbacks, kind, position and size but not fxType; a pooled
    /// object starts again at the default size.
    /// </summary>
    public bool isParticleSystem = true;
    public int size = 100;

    /// <summary>
    /// One pool shared by all requests: Get takes objects from it and Release returns them.
    /// </summary>
    static ObjectPool2<FxPlayData> pools = new ObjectPool2<FxPlayData>();

    public static void Release(FxPlayData data)
    {
        data.duration = 0f;
        data.startEvent = null;
        data.endEvent = null;
        data.isParticleSystem = true;
        data.startPot = Vector2.zero;
        data.size = 100;
        pools.Release(data);
    }

    public static FxPlayData Get(FxId fx_Type, float _duration, Vector2 _pot)
    {
        var fxData = pools.Get();
        // A zero position is treated as unset and replaced with half of AudioSettings.root.size.
        if (_pot == Vector2.zero)
        {
            fxData.startPot =  AudioSettings.root.size / 2f;
        }
        else
        {
            fxData.startPot = _pot;
        }
        // A zero duration becomes 1, so Get(x, 0, p) plays for one second.
        if (_duration == 0)
        {
            fxData.duration = 1;
        }
        else
        {
            fxData.duration = _duration;
        }
        fxData.fxType = fx_Type;
        return fxData;
    }
}
