/*
 * Checks that LookAtCamera turns its object toward the object tagged MainCamera only on every
 * fifth engine step. After four steps the yaw is unchanged, and the fifth step applies the turn.
 * The assembly attribute turns off parallel runs for the whole test assembly, because the tests
 * share the engine loop and static game state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LookAtCameraTests
{
    [Fact]
    public void TurnsTowardTheMainCameraOnOneFrameInFive()
    {
        EngineLoop.Reset();
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // With the camera on the +x side the sign turns to a yaw of 90; moved to -z, it turns to
        // 180.
        camera.transform.position = new Vector3(10f, 0f, 0f);
        Transform sign = new GameObject("Sign").AddComponent<LookAtCamera>().transform;
        for (int frame = 0; frame < 4; frame++) EngineLoop.Step();
        Assert.Equal(0f, sign.eulerAngles.y, 3);
        EngineLoop.Step();
        Assert.Equal(90f, sign.eulerAngles.y, 3);
        camera.transform.position = new Vector3(0f, 0f, -10f);
        for (int frame = 0; frame < 4; frame++) EngineLoop.Step();
        Assert.Equal(90f, sign.eulerAngles.y, 3);
        EngineLoop.Step();
        Assert.Equal(180f, sign.eulerAngles.y, 3);
    }
}
