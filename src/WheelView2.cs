/// <summary>
/// Model exposing CountdownText, which is recomputed on each read as the stored next-open wheel
/// timestamp minus the current time. A positive difference is formatted through
/// GameUtils.FormatTime with the hour unit. Zero or less returns 00:00:00.
/// </summary>
public class WheelView2 : ModelBase
    {
        public string CountdownText
        {
            get
            {
                int day = (int)(GameData.NextOpenWheelStampTime.Value - GameHelper.GetNowTime(false));
                if (day > 0)
                {
                    return GameUtils.FormatTime(day, TimeUnit.Hour, "");
                }

                return "00:00:00";
            }
        }


        protected override void OnLoadModel()
        {

        }

        protected override void OnUnloadModel()
        {
        }

        protected override void OnInitModel()
        {
        }

        protected override void OnDisposeModel()
        {

        }
    }
