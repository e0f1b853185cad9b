/*
 * Builds the splash scene with a camera and canvas and a MainDriver object. MainDriver gets two
 * audio sources, four music and click clips and a logo image. AudioManager and GAManager objects
 * are then created with their assets.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Scene 0: the splash with the persistent driver, audio manager and analytics manager.
/// </summary>
public static class SplashScene
{
    public static void Make()
    {
        Cam();
        GameObject canvas = Canvas();

        GameObject driverGo = Obj("MainDriver");
        MainDriver driver = Add<MainDriver>(driverGo);
        driver.audioSourceOneShot = Add<AudioSource>(driverGo);
        driver.audioSourceBgMusic = Add<AudioSource>(driverGo);
        // Only the background music source loops; the other source plays one-shots.
        driver.audioSourceBgMusic.loop = true;
        driver.buttonSound = Clip("buttonClick");
        driver.menuMusic = Clip("menuMusic");
        driver.gameMusic = Clip("gameMusic");
        driver.gameovermusic = Clip("gameovermusic");
        driver.GLlogo = Img("GLlogo", canvas, false).gameObject;

        New<AudioManager>("AudioManager").audioAsset = Assets.Sounds();

        GAManager.Analytics.GAManager ga = New<GAManager.Analytics.GAManager>("GAManager");
        ga.analyticsAsset = Assets.Events();
        ga.analyticsSettingsAsset = Assets.Settings();
    }
}
