/*
 * Uses reflection to check each public setter of every non-abstract INotifyPropertyChanged type in
 * the models assembly that has a parameterless constructor. A different value must raise the
 * property's own name exactly once, and writing back the current value must raise nothing. A
 * second test fixes the order in which setters with side effects notify.
 */
using System.ComponentModel;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class ChangeNotificationTests
{
    /// <summary>
    /// Returns a value different from current for common types: a null string becomes "x", an enum
    /// takes its first other member, and null means the property is skipped.
    /// </summary>
    static object Other(Type type, object current) => current switch
    {
        bool b => !b,
        int i => i + 3,
        double d => d + 1.5,
        decimal m => m + 0.01M,
        string s => s + "x",
        TimeSpan t => t.Add(TimeSpan.FromMinutes(5)),
        DateTime t => t.AddDays(1),
        _ when type == typeof(string) => "x",
        _ when type.IsEnum => Enum.GetValues(type).Cast<object>().First(v => !v.Equals(current)),
        _ => null,
    };

    [Fact]
    public void EverySetterNotifiesOncePerRealChange()
    {
        var models = typeof(BaseModel).Assembly.GetTypes()
            .Where(t => typeof(INotifyPropertyChanged).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            .ToList();
        Assert.Contains(typeof(AlgoLatencyVisualModel), models);
        Assert.Contains(typeof(SessionControllerModel), models);
        Assert.Contains(typeof(MomentumModel), models);
        int checkedSetters = 0;
        foreach (var type in models)
        {
            var model = (INotifyPropertyChanged)Activator.CreateInstance(type)!;
            var names = new List<string>();
            model.PropertyChanged += (_, e) => names.Add(e.PropertyName!);
            foreach (var property in type.GetProperties().Where(p => p.CanRead && p.SetMethod?.IsPublic == true))
            {
                var value = Other(property.PropertyType, property.GetValue(model));
                if (value == null)
                    continue;
                names.Clear();
                property.SetValue(model, value);
                // Only notifications under the property's own name are counted, so side-effect
                // names raised by the same setter do not fail it.
                Assert.True(1 == names.Count(n => n == property.Name), $"{type.Name}.{property.Name}: {string.Join(",", names)}");
                names.Clear();
                property.SetValue(model, property.GetValue(model));
                Assert.True(names.Count == 0, $"{type.Name}.{property.Name} notified for the same value");
                checkedSetters++;
            }
        }
        // The floor makes the test fail if the type filter stops finding most of the models.
        Assert.True(checkedSetters > 350);
    }

    [Fact]
    public void SideEffectsNotifyUnderTheirOwnNames()
    {
        var model = new TradeModelBase();
        var names = new List<string>();
        model.PropertyChanged += (_, e) => names.Add(e.PropertyName!);
        model.Point = 0.01M;
        // Setting Point also notifies Digits and then PriceFormat, in that order.
        Assert.Equal(new[] { "Point", "Digits", "PriceFormat" }, names);

        var latency = new AlgoLatencyModel { FixTP = 3 };
        names.Clear();
        latency.PropertyChanged += (_, e) => names.Add(e.PropertyName!);
        latency.Type = LatencyType.Hidden;
        // The Hidden type resets FixTP from 3 to 0 and notifies FixTP before Type itself.
        Assert.Equal(new[] { "FixTP", "Type" }, names);
    }
}
