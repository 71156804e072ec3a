/*
 * Singleton that runs the bootstrapper and keeps what it returns. The config text, decrypted when
 * it does not start with a brace, fills a ConfigStore. On Successful, the JSON is parsed into
 * typed models that are added back into the same store, and the caller's result callback fires for
 * every outcome. The public getters delegate to the store.
 */
using System;
using System.Collections.Generic;
using PrivoVel.Common.Base;

namespace PrivoVel.ConfigLoader
{
    public class ConfigLoader : SingletonMonoBehaviour<ConfigLoader>
    {
        public void Init(ConfigLoadOptions options)
        {
            // Null options throw here, before any state changes or loading starts.
            this.initOptions = options ?? throw new ArgumentNullException(nameof(options));
            initialized = true;
            Log2.ConfigLoader.Info("Setting: " + this.initOptions.SettingName, true);
            configBootstrapper.CheckAndLoadConfig(this.initOptions, ReadJsonDataSuc, HandleReadJsonDataResult);
        }

        private void ReadJsonDataSuc(string data)
        {

            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            // Text that does not begin with "{" is treated as encrypted and decrypted with the
            // package name before being stored.
            if (!data.StartsWith("{"))
            {
                data = StringCipher.Decrypt(data, ConfigAssets.GameConfigAsset.packageName);
            }

            tool.SetJsonDictionary(data);
            hasJsonData = true;
        }

        /// <summary>
        /// On success this runs after ReadJsonDataSuc, so the JSON keys are already in the store
        /// when they are logged and parsing starts.
        /// </summary>
        private void HandleReadJsonDataResult(ConfigLoadResult result)
        {
            if (result == ConfigLoadResult.Successful)
            {
                Log2.ConfigLoader.Info("Data read successfully: " + JsonHelper2.ToJsonIndented(GetJsonKeys()), false);


                ConfigBatchLoader.ParseAllConfigs(new LoadOptions()
                {
                    OnConfigLoaded = (Type type, object model) =>
                    {
                        tool.AddConfig(type, model);
                    },
                    OnConfigError = initOptions.OnConfigEntry,
                    OnLoadCompleted = initOptions.OnFinished

                });

            }

            // Invoked for failures too, whereas OnFinished is only passed to the parser and so
            // reaches the caller only after Successful.
            initOptions.OnLoadCompleted?.Invoke(result);
        }

        /// <summary>
        /// Holds both the raw JSON dictionary and the typed models added by the parser or by
        /// AddConfig.
        /// </summary>
        private readonly ConfigStore tool = new ConfigStore();
        private ConfigLoadOptions initOptions;
        private bool hasJsonData;

        private readonly ConfigBootstrapper configBootstrapper = new ConfigBootstrapper();

        public T GetConfig<T>() where T : class
        {
            return tool.GetConfig<T>();
        }

        public void AddConfig(object configModel)
        {
            tool.AddConfig(configModel);
        }
        
        public bool TryGetJsonValue(string key, out object value)
        {
            return tool.TryGetJsonValue(key, out value);
        }
        
        public IEnumerable<string> GetUnusedKeys()
        {
            return tool.GetUnusedKeys();
        }
        
        public IEnumerable<string> GetJsonKeys()
        {
            return tool.GetJsonKeys();
        }
    }
}
