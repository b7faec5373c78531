/*
 * Advances time to check that Propeller spins about z and that TimedObjectDestructor removes its
 * object on time-out, sparing children only when they are detached.
 */
using UnityEngine;
using Xunit;
using static Example;

public class PropellerAndDestructorTests : Scene
{
    [Fact]
    public void PropellerSpinsAboutZAtItsRaisedSpeed()
    {
        var p = Go("propeller").AddComponent<Propeller>();
        var still = Go("still").AddComponent<Propeller>();
        // A zero speed must still be zero after running.
        still.RotationSpeed = 0;
        Run(1f);
        Assert.InRange(p.RotationSpeed, 101, 109);
        Assert.Equal(p.RotationSpeed, p.transform.eulerAngles.z, 3);
        Assert.Equal(0, still.RotationSpeed);
    }

    [Fact]
    public void DestructorRemovesItsObjectAfterTimeOutAndKeepsDetachedChildren()
    {
        var keeper = Go("keeper");
        Go("kept", keeper.transform);
        var d = keeper.AddComponent<TimedObjectDestructor>();
        d.timeOut = 2;
        d.detachChildren = true;
        var dropper = Go("dropper");
        Go("dropped", dropper.transform);
        dropper.AddComponent<TimedObjectDestructor>();
        // At 1.5 s the default time-out has passed, but keeper's 2 s time-out has not.
        Run(1.5f);
        Assert.Null(GameObject.Find("dropper"));
        Assert.Null(GameObject.Find("dropped"));
        Assert.NotNull(GameObject.Find("keeper"));
        // One more second passes keeper's time-out, yet its detached child survives.
        Run(1f);
        Assert.Null(GameObject.Find("keeper"));
        Assert.NotNull(GameObject.Find("kept"));
    }
}
