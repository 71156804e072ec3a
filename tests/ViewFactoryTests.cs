using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

// Every screen is built from res/ui through a binding class's factory: a view that does not fit its
// binding class (a missing child, a child of another type) throws while the screen opens.
public class ViewFactoryTests
{
    [Fact]
    public void EveryBindingClassFactoryBuildsItsView()
    {
        TestSetup.Init();
        StartupRegistrar.AutoRegisterBinder();
        var failures = new List<string>();
        int built = 0;
        foreach (Type type in typeof(ArrowGamePanel).Assembly.GetTypes().Where(t => typeof(UiComponent).IsAssignableFrom(t)))
        {
            foreach (MethodInfo factory in type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 0 && m.ReturnType == type))
            {
                try
                {
                    // Factories under encoded package names find no view here and give null.
                    if (factory.Invoke(null, null) != null) built++;
                }
                catch (TargetInvocationException e)
                {
                    failures.Add(type.Name + "." + factory.Name + ": " + e.InnerException?.Message);
                }
            }
        }
        Assert.True(built > 100, "built " + built);
        Assert.Empty(failures);
    }
}
