/*
 * Drives the policy menu with scripted taps and device states, then checks which pages and panels
 * are active afterwards. Each test loads the main menu and opens the policy menu. It then asserts
 * on page visibility, whether buttons are interactable and the heard event log. The second test
 * changes connectivity and shows that the link button is only rechecked after the menu is closed
 * and opened again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PolicyMenuTests : GameTest
{
    [Fact]
    public void PrivacyPagesWalkWithTheirButtonsAndCloseMenuHidesEveryPanel()
    {
        Load("MainMenu");
        Steps("tap:PolicyButton", "tap:PrivacyButton");
        Assert.True(Find("PrivacyPage1").activeSelf);
        // On the first page the previous button is disabled. The next button is disabled on the
        // last page, so tapping next there leaves page three shown.
        Assert.False(Get<Button>("PrivacyPrevious").interactable);
        Steps("tap:PrivacyNext", "tap:PrivacyNext");
        Assert.True(Find("PrivacyPage3").activeSelf);
        // Only the current page is active, and Find returns null for the inactive second page.
        Assert.Null(Find("PrivacyPage2"));
        Assert.False(Get<Button>("PrivacyNext").interactable);
        Steps("tap:PrivacyNext");
        Assert.True(Find("PrivacyPage3").activeSelf);
        Steps("tap:PrivacyPrevious");
        Assert.True(Find("PrivacyPage2").activeSelf);
        Assert.True(Get<Button>("PrivacyNext").interactable);

        Steps("tap:LinkButton");
        Assert.Contains("URL opened: http://corporate.toymaker.example/privacy-statement.aspx", heard);

        Steps("tap:LicenceButton");
        // Switching to the licence view deactivates the privacy panel, and only the Android
        // licence variant is shown.
        Assert.Null(Find("privacy"));
        Assert.True(Find("AndroidLicencePage1").activeSelf);
        Assert.Null(Find("eulaIOS"));

        PolicyMenu policy = Get<PolicyMenu>("PolicyMenu");
        Steps("tap:CloseButton");
        // Close deactivates the menu and each of the four panels under it.
        Assert.All(new[] { policy.menu, policy.privacy, policy.eula, policy.eulaIOS, policy.eulaAndroid }, p => Assert.False(p.activeSelf));
    }

    [Fact]
    public void LinkButtonIsOffWhenTheDeviceIsOffline()
    {
        Load("MainMenu");
        Steps("device:offline", "tap:PolicyButton");
        Assert.False(Get<Button>("LinkButton").interactable);
        Steps("tap:LinkButton");
        Assert.DoesNotContain(heard, l => l.StartsWith("URL opened"));
        Steps("tap:CloseButton", "device:wifi", "tap:PolicyButton");
        Assert.True(Get<Button>("LinkButton").interactable);
    }
}
