using System;
using System.Collections.Generic;

namespace GartaZa
{
    /// <summary>
    /// Holds the screen layers under the toolkit root (one per UILayer, bottom to top) and the
    /// screens that are open.
    /// </summary>
    public class UIManager : SingletonUnity<UIManager>
    {
        private readonly Dictionary<UILayer, UiComponent> layers = new Dictionary<UILayer, UiComponent>();
        private readonly List<UIBase> openUIs = new List<UIBase>();
        // Packages every screen may use; the toolkit loads packages when first asked for.
        private readonly List<string> commonPackages = new List<string>();

        protected override void OnSingletonReady()
        {
            foreach (UILayer layerType in Enum.GetValues(typeof(UILayer)))
            {
                var layer = new UiComponent { name = layerType.ToString() };
                layer.SetSize(AudioSettings.root.width, AudioSettings.root.height);
                AudioSettings.root.AddChild(layer);
                // The layer's scene object, which the card board looks up ("Popup") to see whether a popup is open.
                _ = layer.displayObject.gameObject;
                layers[layerType] = layer;
            }
        }

        public UiComponent GetLayer(UILayer layerType)
        {
            return layers[layerType];
        }

        public void AddUI(UIBase ui)
        {
            openUIs.Add(ui);
        }

        public void RemoveUI(UIBase ui)
        {
            openUIs.Remove(ui);
        }

        public bool IsExistUI(string uiName)
        {
            return openUIs.Exists(ui => ui.uiName == uiName);
        }

        public void RegisterCommonPackages(List<string> names)
        {
            commonPackages.AddRange(names);
        }

        /// <summary>
        /// Makes the language current and lets every open screen redraw its texts.
        /// </summary>
        public void SetSwitchLanguage(string language)
        {
            Localization.setCurrentLanguage(language);
            foreach (var ui in openUIs.ToArray())
            {
                ui.OnSwitchLanguage();
            }
        }
    }
}
