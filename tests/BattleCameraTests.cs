/*
 * Checks the battle camera component: activating its object hides the camera child, Init shows it,
 * and GoToPodium puts that camera on the transform given through the non-public podium field;
 * without a camera child, activation throws.
 */
using System;
using UnityEngine;
using Xunit;

public class BattleCameraTests : SceneTest
{
    [Fact]
    public void CameraStartsHiddenShowsOnInitAndGoesToThePodium()
    {
        GameObject podium = Build("Podium");
        podium.transform.position = new Vector3(4f, 2f, -6f);
        podium.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        GameObject battleCam = Build("BattleCam");
        Camera cam = Add<Camera>(Child("Camera", battleCam));
        BattleCameraTAG tag = Add<BattleCameraTAG>(battleCam);
        Serialize(tag, "m_PodiumPosition", podium.transform);

        battleCam.SetActive(true);
        Assert.False(cam.gameObject.activeSelf);

        tag.Init();
        Assert.True(cam.gameObject.activeSelf);
        tag.GoToPodium();
        Assert.Equal(podium.transform.position, cam.transform.position);
        // Euler(0, 90, 0) reads back as exactly (0, 90, 0) because eulerAngles here rounds to four
        // decimals.
        Assert.Equal(new Vector3(0f, 90f, 0f), cam.transform.rotation.eulerAngles);
    }

    [Fact]
    public void WithoutACameraActivationThrows()
    {
        GameObject battleCam = Build("BattleCam");
        Add<BattleCameraTAG>(battleCam);
        Exception error = Assert.Throws<Exception>(() => battleCam.SetActive(true));
        Assert.Equal("Cant find camera for battlecam", error.Message);
    }
}
