using System;
using System.Collections.Generic;

/// <summary>
/// The registry that ModuleRegistrar fills: data models, screen controllers, logic controllers and
/// screen types, each under a string key. Init, StartUp and Dispose reach every registered object
/// once, even when one object is kept under several keys, in registration order (models first).
/// </summary>
public class ModelKey : ModelCenter<ModelKey>
{
    private readonly Dictionary<string, ModelBase> models = new Dictionary<string, ModelBase>();
    private readonly Dictionary<string, UIControllerBase> uiCtrls = new Dictionary<string, UIControllerBase>();
    private readonly Dictionary<string, ModuleBase> ctrls = new Dictionary<string, ModuleBase>();
    private readonly Dictionary<string, Type> uiTypes = new Dictionary<string, Type>();

    // Each object once, in the order it was first registered.
    private readonly List<ModelBase> modelList = new List<ModelBase>();
    private readonly List<ModuleBase> moduleList = new List<ModuleBase>();

    public void AddModel(string key, ModelBase model)
    {
        models[key] = model;
        if (!modelList.Contains(model))
        {
            modelList.Add(model);
        }
    }

    public void AddUICtrl(string key, UIControllerBase ctrl)
    {
        uiCtrls[key] = ctrl;
        AddModule(ctrl);
    }

    public void AddCtrl(string key, ModuleBase ctrl)
    {
        ctrls[key] = ctrl;
        AddModule(ctrl);
    }

    public void AddUIType(string name, Type type)
    {
        uiTypes[name] = type;
    }

    /// <summary>
    /// Null when nothing is registered under the key.
    /// </summary>
    public ModelBase GetModel(string key)
    {
        models.TryGetValue(key, out ModelBase model);
        return model;
    }

    private void AddModule(ModuleBase module)
    {
        if (!moduleList.Contains(module))
        {
            moduleList.Add(module);
        }
    }

    public override void Init()
    {
        base.Init();
        foreach (ModelBase model in modelList)
        {
            model.Init();
        }

        foreach (ModuleBase module in moduleList)
        {
            module.Init();
        }
    }

    public override void StartUp()
    {
        base.StartUp();
        foreach (ModelBase model in modelList)
        {
            model.StartUp();
        }

        foreach (ModuleBase module in moduleList)
        {
            module.StartUp();
        }
    }

    public void AllModuleGameStart()
    {
        foreach (ModelBase model in modelList)
        {
            model.GameStart();
        }

        foreach (ModuleBase module in moduleList)
        {
            module.GameStart();
        }
    }

    /// <summary>
    /// Controllers are disposed before the models they read.
    /// </summary>
    public override void Dispose()
    {
        foreach (ModuleBase module in moduleList)
        {
            module.Dispose();
        }

        foreach (ModelBase model in modelList)
        {
            model.Dispose();
        }

        models.Clear();
        uiCtrls.Clear();
        ctrls.Clear();
        uiTypes.Clear();
        modelList.Clear();
        moduleList.Clear();
        base.Dispose();
    }
}
