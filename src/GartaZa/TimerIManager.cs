/*
 * Creates timer components on dedicated child GameObjects under this manager. Init calls the base
 * Init and then builds three children, one each for simple, normal and heavy timers. Each Create
 * method adds a fresh component to its child and sets it up with the given name and time source.
 * Init must run before either Create method, because the child fields stay null until then.
 */
using UnityEngine;

namespace GartaZa
{
    public sealed class TimerIManager : BaseUnityManager<TimerIManager>
    {
        /// <summary>
        /// 日常计时器管理
        /// </summary>
        GameObject simpleTimerGo;
        /// <summary>
        /// 正常计时器管理
        /// </summary>
        GameObject timerGo;

        GameObject heavyTimerGo;

        void Init_TimerTask()
        {
            simpleTimerGo = new GameObject("SimpleTimers");
            simpleTimerGo.SetParent(base.gameObject, false);
            timerGo = new GameObject("Timers");
            timerGo.SetParent(base.gameObject, false);
            heavyTimerGo = new GameObject("HeavyTimers");
            heavyTimerGo.SetParent(base.gameObject, false);
        }

        public EasyTimer CreateSimpleTimer(string name, TimeSource type)
        {
            // Every call adds another component, so many simple timers can share this one child
            // object.
            EasyTimer easyTimer = simpleTimerGo.AddComponent<EasyTimer>();

            easyTimer.SetTimer(name, type);

            return easyTimer;
        }

        public Timer CreateTimer(string name, TimeSource type)
        {
            Timer timer = timerGo.AddComponent<Timer>();

            timer.SetTimer(name, type);

            return timer;
        }

        public override void Init()
        {
            base.Init();

            Init_TimerTask();
        }
    }
}
