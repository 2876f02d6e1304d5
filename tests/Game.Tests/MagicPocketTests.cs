/*
 * Checks that TimeMechine calls the named method on its target with the given arguments. A second
 * one built for the same target and method reports that it cannot be used until the first has been
 * used.
 */
using Xunit;

public class MagicPocketTests
{
    public class Target
    {
        public int Calls;
        public void Add(int n) { Calls += n; }
    }

    [Fact]
    public void TimeMechineRunsTheMethodAndRefusesAnImmediateRepeat()
    {
        Target target = new Target();
        TimeMechine first = new TimeMechine(target, "Add", new object[] { 2 });
        Assert.True(first.IsCanUse());
        TimeMechine repeat = new TimeMechine(target, "Add", new object[] { 2 });
        Assert.False(repeat.IsCanUse());

        first.UseTool();
        // One UseTool call runs Add(2) once, so Calls is 2.
        Assert.Equal(2, target.Calls);
        Assert.True(new TimeMechine(target, "Add", new object[] { 3 }).IsCanUse());
    }
}
