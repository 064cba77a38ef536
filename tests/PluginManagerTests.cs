/*
 * Checks PluginManager against the example program's Plugin.PluginClass, whose assembly path the
 * addon field holds. The tests cover the details it reads, repeated calls by name, a file without
 * that class and a method the class lacks.
 */
using System;
using PluginHelper;
using Xunit;

public class PluginManagerTests
{
    // the example program holds the sample add-on Plugin.PluginClass
    private string addon = typeof(Plugin.PluginClass).Assembly.Location;

    [Fact]
    public void LoadsTheAddOnsDetails()
    {
        PluginManager plugin = new PluginManager(addon);
        Assert.Equal("示例插件", plugin.Name);
        Assert.Equal("1.0", plugin.Version);
        Assert.Equal("2026/12/13", plugin.UpdateTime);
        Assert.Equal("PluginManager 的用法示例", plugin.Intro);
        Assert.Equal("示例", plugin.Category);
        Assert.Equal(16, plugin.Image.Width);
    }

    [Fact]
    public void CallsTheAddOnsMethodAgainThroughItsCachedEntry()
    {
        PluginManager plugin = new PluginManager(addon);
        // Two calls with different arguments must each return their own greeting.
        Assert.Equal("你好, a", plugin.CallMethod("Hello", new object[] { "a" }));
        Assert.Equal("你好, b", plugin.CallMethod("Hello", new object[] { "b" }));
    }

    [Fact]
    public void AFileWithoutPluginClassLeavesNameNull()
    {
        PluginManager plugin = new PluginManager(typeof(PluginManager).Assembly.Location);
        Assert.Null(plugin.Name);
        Assert.Null(plugin.PluginType);
    }

    [Fact]
    public void AMethodTheAddOnLacksFailsOnEveryCall()
    {
        PluginManager plugin = new PluginManager(addon);
        // Both calls are expected to throw NullReferenceException, not only the first.
        Assert.Throws<NullReferenceException>(() => plugin.CallMethod("Missing", new object[0]));
        Assert.Throws<NullReferenceException>(() => plugin.CallMethod("Missing", new object[0]));
    }
}
