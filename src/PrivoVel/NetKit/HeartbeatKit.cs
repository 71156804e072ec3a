/*
 * Sends a heartbeat every 60 seconds once StartHeartbeat has run, and keeps the countdown across
 * pauses and restarts. A coroutine polls once per second, comparing CurrentTime with NextBeatTime.
 * The setter of NextBeatTime pushes any past or present value to now plus Interval. On pause or
 * quit, SuspendTimer saves the seconds left in the cycle to PlayerPrefs. ResumeTimer runs on
 * unpause and when the coroutine starts, and turns that remainder back into a deadline.
 * CurrentTime restarts with each process, which is why a remainder is stored rather than a
 * deadline.
 */
using UnityEngine;
using System.Collections;

namespace PrivoVel.NetKit
{
    public class HeartbeatKit : Common.Base.SingletonMonoBehaviour<HeartbeatKit>
    {
        private Coroutine heartbeatCoroutine;
        private const string ForegroundTimeKey = "HeartbeatForegroundTime";
        /// <summary>
        /// 0 means unset; the NextBeatTime getter replaces it with now plus Interval on first read.
        /// </summary>
        private long nextBeatTime = 0;
        /// <summary>
        /// Cached copy of the PlayerPrefs value, null until first read; -1 means nothing was saved.
        /// </summary>
        private int? foregroundElapsed;

        private static int Interval
        {
            get { return 60; } 
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            Log2.NetKit.Warning($"OnApplication Pause :{pauseStatus}", true);
            if (pauseStatus)
            {
                SuspendTimer();
            }
            else
            {
                ResumeTimer();
            }
        }

        private void OnApplicationQuit()
        {
            Log2.NetKit.Warning($"OnApplication Quit", true);
            SuspendTimer();
        }

        public void StartHeartbeat()
        {
            if (heartbeatCoroutine == null)
            {
                heartbeatCoroutine = StartCoroutine(HeartbeatCoroutine());
            }
        }

        private IEnumerator HeartbeatCoroutine()
        {
            ResumeTimer();

            while (true)
            {
                if (CurrentTime >= NextBeatTime)
                {
                    // If the loop fell far behind, deadline plus 60 can still be in the past; the
                    // setter then moves it to now+60, so missed beats are not sent in a burst.
                    NextBeatTime += Interval; 
                    SendHeartbeat();
                }
                yield return new WaitForSeconds(1f);
            }
        }

        private void SuspendTimer()
        {
            // Example: deadline 130 at now 100 saves 30; a deadline already passed saves 0.
            int remainSec = Mathf.Max((int)(NextBeatTime - CurrentTime), 0);
            ForegroundElapsed = remainSec % Interval;
        }

        private void ResumeTimer()
        {
            long now = CurrentTime;
            // With nothing saved, assigning now is turned by the setter into now+60, so the first
            // beat comes a full interval later.
            if (ForegroundElapsed < 0)
            {
                NextBeatTime = now;
                return;
            }

            int leftCycle = ForegroundElapsed % Interval;
            // A saved 0 (deadline reached, or exactly 60 left) becomes a full interval; a saved 30
            // at now 500 gives a deadline of 530.
            if (leftCycle <= 0) leftCycle = Interval;
            NextBeatTime = now + leftCycle;
        }

        private long NextBeatTime
        {
            get
            {
                if (nextBeatTime <= 0)
                {
                    nextBeatTime = CurrentTime + Interval;
                }
                return nextBeatTime;
            }
            set
            {
                long now = CurrentTime;
                if (value <= now)
                {
                    value = now + Interval;
                }
                nextBeatTime = value;
            }
        }

        private int ForegroundElapsed
        {
            get
            {
                if (foregroundElapsed.HasValue) return foregroundElapsed.Value;
                foregroundElapsed = PlayerPrefs.GetInt(ForegroundTimeKey, -1);
                return foregroundElapsed.Value;
            }
            set
            {
                foregroundElapsed = value;
                PlayerPrefs.SetInt(ForegroundTimeKey, value);
            }
        }

        private void SendHeartbeat()
        {
            // WebSocket mode beats over the socket; any other mode posts to user/health with no
            // body.
            if (ConfigAssets.NetworkConfigAsset.connectionMode == ConnectionKind.WebSocket)
            {
                Net.WebSocketService.Instance.SendHeartbeat();
            }
            else
            {
                NetKit.Instance.Post<object>("user/health", null, null, true, true, null);
            }
        }

        private static long CurrentTime
        {
            get
            {
                // Whole seconds since the app started, truncated.
                return (long)Time.realtimeSinceStartup;
            }
        }
    }
}
