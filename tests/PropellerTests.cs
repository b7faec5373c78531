using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PropellerTests
{
    [Fact]
    public void SpinsAboutZAtItsRaisedSpeed()
    {
        var p = new GameObject("propeller").AddComponent<Propeller>();
        Host.Frame(1f);
        Assert.InRange(p.RotationSpeed, 101, 109);
        Assert.Equal(p.RotationSpeed, p.transform.eulerAngles.z);
    }
}
