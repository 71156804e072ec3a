/*
 * Pools visual effects by FxId under an FX_Pool child object, creating each new instance
 * synchronously through AssetLoader. Init must run before GetFx, RecFx, SetFx or Dispose, because
 * it creates the pool and its create, take and return callbacks. Pooled entries are a
 * SkeletonAnimation, a ParticleSystem or a bare GameObject, and the take and return callbacks
 * toggle the owning GameObject for each kind. SetFx attaches a pooled effect to an AnimBase
 * through a NativeObjectWrapper and appends the matching release step to a caller-held Action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace GartaZa
{
    public class FXManager : BaseUnityManager<FXManager>
    {
        private string fxPath = "Effect/sys/";

        private ObjectPool<FxId> fxPool;
        private Transform fxRoot;
        public List<GameObject> gameObjects = new List<GameObject>();
        private Queue<NativeObjectWrapper> wrapperQueue = new Queue<NativeObjectWrapper>();
        public override void Init()
        {
            base.Init();
            // The pool root sits at zero local position and rotation under this manager, so pooled
            // effects share this manager's transform while idle.
            GameObject fx_Pool = new GameObject("FX_Pool");
            fx_Pool.transform.parent = transform;
            fx_Pool.transform.localPosition = Vector3.zero;
            fx_Pool.transform.localEulerAngles = Vector3.zero;

            fxPool = new ObjectPool<FxId>(fx_Pool.transform);

            fxPool.NewObjFunc = (iD) =>
            {
                // Ids whose int value is below 100 are Spine effects, loaded from "Effect.spine."
                // plus the enum member's name. The SkeletonAnimation component is pooled, not the
                // GameObject.
                if (((int)iD) < 100)
                {
                    return AssetLoader.Instance.LoadGameObjectAndCloneSync("Effect.spine." + iD.ToString(), iD.ToString()).GetComponent<SkeletonAnimation>();
                }

                // Other ids load from "Effect.sys." plus the member's name. The fxPath field is
                // overwritten each time, so it holds the last such path.
                fxPath = "Effect.sys." + iD.ToString();
                GameObject obj = AssetLoader.Instance.LoadGameObjectAndCloneSync(fxPath, iD.ToString());

                ParticleSystem ps = obj.GetComponent<ParticleSystem>();
                if (ps == null)
                {
                    // The root object may lack a ParticleSystem. If its children have one, a
                    // silent system is added to the root as the pooled handle, so the whole
                    // effect is scaled, activated and attached together.
                    if (obj.GetComponentInChildren<ParticleSystem>() != null)
                    {
                        ps = obj.AddComponent<ParticleSystem>();
                        ParticleSystem.EmissionModule emission = ps.emission;
                        emission.enabled = false;
                        obj.GetComponent<ParticleSystemRenderer>().enabled = false;
                    }
                }
                // Hierarchy scaling lets the 100x scale set on the root reach every particle
                // system in the effect, including the added root one.
                if (ps != null)
                {
                    var psChildrens = ps.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem child in psChildrens)
                    {
                        ParticleSystem.MainModule main = child.main;
                        main.scalingMode = ParticleSystemScalingMode.Hierarchy;
                    }
                    ps.transform.localScale = Vector3.one * 100;
                    return ps;
                }
                // With no particle system anywhere, the bare GameObject is pooled.
                return obj;
            };

            fxPool.GetObjFunc = (iD, gameObj) =>
            {
                // Entries can be components or GameObjects, so both cases activate the owning
                // GameObject.
                if (gameObj is Component component)
                {
                    component.gameObject.SetActive(true);
                }
                else if (gameObj is GameObject go)
                {
                    go.SetActive(true);
                }
            };

            // Returned entries are deactivated, not destroyed, so they can be taken again.
            fxPool.RecObjFunc = (iD, gameObj) =>
            {
                if (gameObj is Component component)
                {
                    component.gameObject.SetActive(false);
                }
                else if (gameObj is GameObject go)
                {
                    go.SetActive(false);
                }
            };
        }

        public T GetFx<T>(FxId fx_Type) where T : UnityEngine.Object
        {
            // Spine effects are reset on each take: layer 0, cleared animation state, and zero
            // local position and rotation. Other kinds keep their last transform until SetFx
            // resets it.
            T fx = fxPool.GetObject<T>(fx_Type);
            if (fx is SkeletonAnimation skeletonAnimation)
            {
                skeletonAnimation.gameObject.layer = 0;
                skeletonAnimation.ClearState();
                skeletonAnimation.transform.localPosition = Vector3.zero;
                skeletonAnimation.transform.localEulerAngles = Vector3.zero;
            }

            return fx;
        }

        public void RecFx<T>(FxId fx_Type, T obj) where T : UnityEngine.Object
        {
            fxPool.RecObject(fx_Type, obj);
        }

        public override void Dispose()
        {
            base.Dispose();
            // The pool is disposed after the base manager's own Dispose.
            fxPool.Dispose();
        }

        /// <summary>
        /// Rec is passed by ref so the caller's delegate variable receives the appended release
        /// closure. Several SetFx calls on one Rec are all released when it is invoked. If the pool
        /// yields null, Rec is untouched and null is returned.
        /// </summary>
        public T SetFx<T>(AnimBase gp, FxId fx_Type, ref Action Rec) where T : Component
        {
            var fx = GetFx<T>(fx_Type);
            if (fx != null)
            {
                var goWrapper = new NativeObjectWrapper(fx.gameObject);
                gp.SetNativeObject(goWrapper);
                fx.transform.localPosition = Vector3.zero;
                fx.transform.localScale = Vector3.one * 100;
                fx.transform.localEulerAngles = Vector3.zero;
                // Release clears the wrapper's target, detaches it from gp and then returns the
                // effect to the pool under the same id.
                Rec += () =>
                {
                    goWrapper.wrapTarget = null;
                    gp.SetNativeObject(null);
                    RecFx(fx_Type, fx);
                };
            }

            return fx;
        }
        
        
        
        /// <summary>
        /// GameObject overload with the same attach-and-release flow. It takes the entry from the
        /// pool as a GameObject rather than as a component.
        /// </summary>
        public GameObject SetFx(AnimBase gp, FxId fx_Type, ref Action Rec, bool supportStencil = false)
        {
            var fx = GetFx<GameObject>(fx_Type);
            if (fx != null)
            {
                var goWrapper = new NativeObjectWrapper(fx.gameObject);
                gp.SetNativeObject(goWrapper);
                fx.transform.localPosition = Vector3.zero;
                fx.transform.localScale = Vector3.one * 100;
                fx.transform.localEulerAngles = Vector3.zero;
                Rec += () =>
                {
                    goWrapper.wrapTarget = null;
                    gp.SetNativeObject(null);
                    RecFx(fx_Type, fx);
                };
            }

            return fx;
        }
    }
}
