/*
 * Checks that a cube shown through ShowCube sits under the given parent at ViaPosi as its local
 * position, still exists after 20 engine steps and is gone after 40 with its one-second
 * DismissSec.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AutoHangCubeTests
{
    [Fact]
    public void ShowsUnderItsParentAndDestroysItselfAfterDismissSec()
    {
        EngineLoop.Reset();
        GameObject parent = new GameObject("UI Container");
        AutoHangCube cube = AutoHangCube.NewCube();
        cube.ViaPosi = new Vector3(1f, 2f, 3f);
        cube.DismissSec = 1f;
        cube.ShowCube(parent.transform, "note");
        Assert.Same(parent.transform, cube.transform.parent);
        Assert.Equal(new Vector3(1f, 2f, 3f), cube.transform.localPosition);
        for (int i = 0; i < 20; i++) EngineLoop.Step();
        Assert.True(cube);
        for (int i = 0; i < 20; i++) EngineLoop.Step();
        Assert.True(cube.IsClear);
        // Unity's bool conversion of a destroyed object is false, so this proves the component
        // really was destroyed.
        Assert.False(cube);
    }
}
