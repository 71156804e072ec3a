/*
 * Declares two config row classes that the ConfigPath attribute binds to named config tables. It
 * also declares a singleton manager whose public methods each take a single string argument. Those
 * methods update a network flag, show a tip, or dispatch UI close events.
 */
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Unity.VisualScripting;

namespace IgnoreOPS
{
    using GartaZa;

    [ConfigPath("ArrowGameConfig", true)]
    public class ArrowGameConfig
    {
        /// <summary>
        /// One row of the arrow game config: a grid of rows and columns, a point spacing, and the
        /// arrow data held as one string.
        /// </summary>
        public int id;
        public string levelName;
        public int gridRows;
        public int gridCols;
        public int pointSpacing;
        public string arrows;
    }

    [ConfigPath("ExchangeDescriptors", true)]
    public class ExchangeDes
    {
        /// <summary>
        /// des_key identifies the row; each remaining field holds the text for one mode or
        /// language.
        /// </summary>
        public string des_key;
        public string ModeDefault;
        public string ModeAlt;
        public string Mode_FR;
        public string Mode_DE;
        public string Mode_ES;
        public string Mode_PT;
        public string Mode_JA;
        public string Mode_KO;
        public string Mode_RU;
        public string Mode_ID;
    }

    public class UnityManager : BaseUnityManager<UnityManager>
    {
        public void haveSimCard(string have)
        {
            // The incoming value is logged before it is checked.
            Log2.Info("UnityManager", "haveSimCard: " + have, true);
            // Only the exact string "TRUE" sets the flag; "true" or any other value leaves it as
            // it was. The flag is never set back to false here.
            if (have == "TRUE")
            {
                NetworkManager.haveSimCard = true;
            }
        }

        public void Showtips(string tips)
        {
            GameHelper.ShowTips(tips, true);
        }

        /// <summary>
        /// The tips argument is not used. The method sends three separate close messages, each with
        /// a null payload.
        /// </summary>
        public void CloseDownloadUI(string tips)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.AlbumDetailUI_Close, null);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LiveDetailUI_Close, null);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretDetailUI_Close, null);
        }
    }
}
