/*
 * Drives the equip scene through TestGame command scripts and checks the resulting scene state by
 * object path, while g.Profile and Manager.Instance expose the stored player data. Each test opens
 * its own TestGame and runs text commands such as scene, click, toggle and show through Do. It
 * then reads labels, active flags, button interactability and image fill amounts through the
 * static helpers below. Persistence is checked with Restart, which returns a second game whose
 * profile must still hold what the first one bought or chose. The asserted figures imply a fresh
 * profile of 5000 gold and 100 diamonds, with only the first character and first gun owned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The equip screen (UIEquip): J3 tabs and hints, J4-J5 characters, J6 upgrades, J7 gun shop, J8 loadout,
    // J9 skills, J10 start, with J27 texts and J29 money labels along the way.
    public class EquipTests
    {
        /// <summary>
        /// Path prefixes joined with child names, so Icons + "Icon2/Lock" names the lock overlay on
        /// the second character icon. The buy table is the one purchase panel used here for
        /// characters, upgrades, guns and skills.
        /// </summary>
        const string Icons = "Canvas/Characters/Icons/", Table = "Canvas/BuyTable/Panel/";

        /// <summary>
        /// Each helper looks up a scene object by its slash path and reads one property of one
        /// component.
        /// </summary>
        static string Text(string path) { return EngineHost.Find(path).GetComponent<Text>().text; }

        /// <summary>
        /// activeInHierarchy is false when any parent is inactive, so children of a hidden panel
        /// read as hidden too.
        /// </summary>
        static bool Active(string path) { return EngineHost.Find(path).activeInHierarchy; }

        /// <summary>
        /// Reads whether the Button accepts clicks, not whether the object is shown.
        /// </summary>
        static bool Enabled(string path) { return EngineHost.Find(path).GetComponent<Button>().interactable; }

        /// <summary>
        /// Fill amounts run from 0 to 1 and are used here as upgrade and stat bars.
        /// </summary>
        static float Fill(string path) { return EngineHost.Find(path).GetComponent<Image>().fillAmount; }

        // A part of the n-th row of the gun list.
        static GameObject Row(int n, string part)
        {
            // GetChild is zero-based, so n counts rows from 1: Row(2, "Equipped") reads child
            // index 1 and looks the part up under that row.
            return EngineHost.Find("Canvas/Guns/List").transform.GetChild(n - 1).FindChild(part).gameObject;
        }

        [Fact]
        public void TabsSwitchAndHintsShowOnceInVietnamese()
        {
            using var g = new TestGame();
            // With no language given the game runs in Vietnamese. The first visit to the character
            // tab shows its hint and the skills, and the gun-shop toggle is absent because the gun
            // page is not shown.
            string s = g.Do("scene UIEquip\nshow Canvas");
            Assert.Contains("Hint [Hint/Character]", s);
            Assert.Contains("Skill6", s);
            Assert.DoesNotContain("ToggleShop", s);
            Assert.Equal("NHÂN VẬT", Text("Canvas/ToggleChar/Text"));

            // Turning the character toggle off switches to the gun page, which opens on the shop
            // list with its own hint. The warehouse hint waits until that list is opened.
            s = g.Do("toggle Canvas/ToggleChar off\nshow Canvas");
            Assert.DoesNotContain("Skill6", s);
            Assert.Contains("ShopHint [Hint/Shop]", s);
            Assert.Contains("ShopItem(Clone)", s);
            Assert.DoesNotContain("[Hint/Warehouse]", s);

            // Turning the shop toggle off swaps shop rows for owned rows, and only now does the
            // warehouse hint appear.
            s = g.Do("toggle Canvas/Guns/ToggleShop off\nshow Canvas/Guns");
            Assert.Contains("OwnedItem(Clone)", s);
            Assert.DoesNotContain("ShopItem", s);
            Assert.Contains("WarehouseHint [Hint/Warehouse]", s);

            // Once seen, a hint stays hidden on the next visit and after a restart.
            Assert.DoesNotContain("[Hint/", g.Do("toggle Canvas/Guns/ToggleShop on\ntoggle Canvas/Guns/ToggleShop off\n"
                + "toggle Canvas/ToggleChar on\nshow Canvas\ntoggle Canvas/ToggleChar off\nshow Canvas"));
            // The restarted game enters the scene itself and repeats every tab switch, and no hint
            // line may appear anywhere in its output.
            using var again = g.Restart();
            Assert.DoesNotContain("[Hint/", again.Do("scene UIEquip\nshow Canvas\ntoggle Canvas/ToggleChar off\n"
                + "toggle Canvas/Guns/ToggleShop off\nshow Canvas"));

            // English players never get them.
            using var en = new TestGame("en");
            // In English the tab labels come out in English, quoted in the show listing.
            s = en.Do("scene UIEquip\nshow Canvas\ntoggle Canvas/ToggleChar off\ntoggle Canvas/Guns/ToggleShop off\nshow Canvas");
            Assert.DoesNotContain("[Hint/", s);
            Assert.Contains("\"CHARACTERS\"", s);
            Assert.Contains("\"SHOP\"", s);
        }

        [Fact]
        public void BrowseCharactersAndSelectAnOwnedOne()
        {
            using var g = new TestGame();
            // The owned starting character is both unlocked and selected, and the story label
            // holds its name and description on two lines.
            g.Do("scene UIEquip");
            Assert.True(Active(Icons + "Icon1/Selected"));
            Assert.False(Active(Icons + "Icon1/Lock"));
            Assert.Equal("Hùng\nChiến binh Hùng", Text("Canvas/Characters/Story"));

            // A locked character shows its story and base stats, but can only be bought.
            g.Do("click " + Icons + "Icon2");
            // Clicking a locked icon only previews it: the lock stays on, the selection marker
            // stays on the first icon, and the story, full-body sprite and base stats switch to
            // the previewed character.
            Assert.True(Active(Icons + "Icon2/Lock"));
            Assert.True(Active(Icons + "Icon1/Selected"));
            Assert.Equal("Lan\nChiến binh Lan", Text("Canvas/Characters/Story"));
            Assert.Equal("FullBody/fchar2", EngineHost.Find("Canvas/Characters/FullBody").GetComponent<Image>().sprite.name);
            Assert.Equal("120", Text("Canvas/Characters/HP/Value"));
            // Stat upgrades are refused for a character not yet owned, while the main button turns
            // into a purchase.
            Assert.False(Enabled("Canvas/Characters/HP/Buy"));
            Assert.Equal("MUA", Text("Canvas/Buy/Text"));
            Assert.True(Enabled("Canvas/Buy"));

            // Bought with gold, then selected: it stays the one in play after a restart.
            g.Do("click Canvas/Buy\nclick " + Table + "Gold");
            // Buying with gold removes the lock but does not select the character. 5000 gold less
            // the 3000 gold price leaves the asserted 2000.
            Assert.False(Active(Icons + "Icon2/Lock"));
            Assert.False(Active(Icons + "Icon2/Selected"));
            Assert.Equal("2000", Text("Canvas/Gold"));
            // A second click on the now owned icon makes it the selection and clears the first
            // icon's marker.
            g.Do("click " + Icons + "Icon2");
            Assert.True(Active(Icons + "Icon2/Selected"));
            Assert.False(Active(Icons + "Icon1/Selected"));

            // After the restart the second icon is still selected and the preview opens on it,
            // while an unbought icon stays locked.
            using var again = g.Restart();
            again.Do("scene UIEquip");
            Assert.True(Active(Icons + "Icon2/Selected"));
            Assert.False(Active(Icons + "Icon1/Selected"));
            Assert.True(Active(Icons + "Icon3/Lock"));
            Assert.Equal("Lan\nChiến binh Lan", Text("Canvas/Characters/Story"));
        }

        [Fact]
        public void BuyACharacterWithDiamondsOrGetOfferedTheMoneyShop()
        {
            using var g = new TestGame();
            // Opening the buy table for character 2 lists its name and both prices, 3000 gold and
            // 50 diamonds.
            g.Do("scene UIEquip\nclick " + Icons + "Icon2\nclick Canvas/Buy");
            Assert.Equal("Lan", Text(Table + "Desc"));
            Assert.Equal("3000", Text(Table + "Gold/Text"));
            Assert.Equal("50", Text(Table + "Diamond/Text"));
            // Paying 50 of the starting 100 diamonds leaves 50 and closes the panel. Buy is
            // disabled for the now owned character, Start is enabled, and char2 joins the
            // profile's owned list.
            g.Do("click " + Table + "Diamond");
            Assert.Equal(50, g.Profile.diamond);
            Assert.Equal("50", Text("Canvas/Diamonds"));
            Assert.False(Active("Canvas/BuyTable/Panel"));
            Assert.False(Active(Icons + "Icon2/Lock"));
            Assert.False(Enabled("Canvas/Buy"));
            Assert.True(Enabled("Canvas/Start"));
            Assert.NotNull(g.Profile.userChars.Find(u => u.charId == "char2"));

            // Sold for gold only (price type 2): only the gold button; too little gold asks to top up.
            Manager.Instance.GetStaticCharacterByID("char4").price_type = 2;
            // The price type was changed on the static data before this click, and the table it
            // opens shows only the gold button.
            g.Do("click " + Icons + "Icon4\nclick Canvas/Buy");
            Assert.True(Active(Table + "Gold"));
            Assert.False(Active(Table + "Diamond"));
            // Character 4's gold price is more than the 5000 held, so a confirm dialog with a
            // Cancel button appears and gold stays at 5000.
            g.Do("click " + Table + "Gold");
            Assert.Equal("KHÔNG ĐỦ VÀNG,BẠN CÓ MUỐN ĐỔI KIM CƯƠNG SANG VÀNG?", Text("MessageBox/Dialog/Message"));
            Assert.True(Active("MessageBox/Dialog/Cancel"));
            Assert.Equal(5000, g.Profile.gold);
            // Ok opens the money shop without buying anything, and the icon stays locked.
            g.Do("click MessageBox/Dialog/Ok");
            Assert.True(Active("MoneyShop/Shop"));
            Assert.True(Active(Icons + "Icon4/Lock"));

            // Cancel only closes the dialog (here for diamonds, in English).
            using var en = new TestGame("en");
            // Here char4 keeps its default prices, so the diamond button is present, and its
            // diamond price is more than the 100 held.
            en.Do("scene UIEquip\nclick " + Icons + "Icon4\nclick Canvas/Buy\nclick " + Table + "Diamond");
            Assert.Equal("NOT ENOUGH DIAMONS, WOULD YOU LIKE SOME MORE?", Text("MessageBox/Dialog/Message"));
            en.Do("click MessageBox/Dialog/Cancel");
            Assert.False(Active("MessageBox/Dialog"));
            Assert.False(Active("MoneyShop/Shop"));
        }

        [Fact]
        public void UpgradesCostDiamondsAndArmourStopsAtTenSteps()
        {
            using var g = new TestGame();
            // Stat upgrades cost diamonds only: the table hides the gold button and asks 20
            // diamonds for the first health step.
            g.Do("scene UIEquip\nclick Canvas/Characters/HP/Buy");
            Assert.Equal("Tăng cường chỉ số thể lực", Text(Table + "Desc"));
            Assert.False(Active(Table + "Gold"));
            Assert.Equal("20", Text(Table + "Diamond/Text"));
            g.Do("click " + Table + "Diamond");
            // One step adds 20 to the base health of 100 and moves the bar to 0.1, one tenth of
            // ten steps. 100 - 20 diamonds leaves 80.
            Assert.Equal("120", Text("Canvas/Characters/HP/Value"));
            Assert.Equal(0.1f, Fill("Canvas/Characters/HP/Fill"), 3);
            Assert.Equal("80", Text("Canvas/Diamonds"));
            // The second health step is quoted at 40, twice the first. It is not bought, and Close
            // leaves the table before the damage upgrade.
            g.Do("click Canvas/Characters/HP/Buy");
            Assert.Equal("40", Text(Table + "Diamond/Text"));
            // The first damage step also costs 20 (80 - 20 = 60) and shows 15 afterwards.
            g.Do("click " + Table + "Close\nclick Canvas/Characters/Damage/Buy\nclick " + Table + "Diamond");
            Assert.Equal("15", Text("Canvas/Characters/Damage/Value"));
            Assert.Equal(60, g.Profile.diamond);

            // Nine armour steps bought already: the tenth costs 200 and is the last.
            g.Profile.userChars[0].defence += 9 * 3;
            // The scene is loaded again so the labels and bars read the edited profile. 27 extra
            // defence is nine steps of 3, a bar of 0.9.
            g.Profile.diamond = 300;
            g.Do("scene UIEquip");
            Assert.Equal(0.9f, Fill("Canvas/Characters/Armour/Fill"), 3);
            g.Do("click Canvas/Characters/Armour/Buy");
            // The tenth step is priced at 200. With 20 and 40 above, this matches 20 times the
            // step number.
            Assert.Equal("200", Text(Table + "Diamond/Text"));
            // 300 - 200 leaves 100 diamonds and defence reaches 40 with a full bar. At that point
            // the armour button is disabled while the health one stays enabled.
            g.Do("click " + Table + "Diamond");
            Assert.Equal("40", Text("Canvas/Characters/Armour/Value"));
            Assert.Equal(1f, Fill("Canvas/Characters/Armour/Fill"));
            Assert.False(Enabled("Canvas/Characters/Armour/Buy"));
            Assert.True(Enabled("Canvas/Characters/HP/Buy"));
            Assert.Equal(100, g.Profile.diamond);

            // Both upgrades are stored: defence 40, and health 120 from the single health step.
            using var again = g.Restart();
            Assert.Equal(40, again.Profile.userChars[0].defence);
            Assert.Equal(120, again.Profile.userChars[0].health);
        }

        [Fact]
        public void GunShopShowsStatsAndPricesAndBuyingMovesTheGun()
        {
            // Rows of the same name are told apart by a #n suffix counted from 1: clicking #2 and
            // #3 selects the second and third shop rows.
            const string center = "Canvas/Guns/Center/", row = "Canvas/Guns/List/ShopItem(Clone)";
            // English makes gun names and the BUY label come out in English.
            using var g = new TestGame("en");
            g.Do("scene UIEquip\ntoggle Canvas/ToggleChar off");
            // The first gun for sale is shown: the SMG, sold for diamonds only.
            Assert.Equal("SMG", Text(center + "Name"));
            Assert.Equal("16", Text(center + "Damage/Value"));
            // A damage of 16 shows as a fill of 0.16.
            Assert.Equal(0.16f, Fill(center + "Damage/Fill"), 3);
            Assert.Equal("100", Text(center + "Speed/Value"));
            Assert.Equal("120", Text(center + "Range/Value"));
            Assert.Equal("7", Text(center + "Aoe/Value"));
            Assert.Equal("2", Text(center + "CostShot/Value"));
            Assert.True(Active(center + "PriceDiamond"));
            Assert.False(Active(center + "PriceGold"));
            Assert.Equal("20", Text(center + "PriceDiamond/Text"));
            Assert.Equal("BUY", Text("Canvas/Buy/Text"));

            // The rifle has both prices, so both price blocks show. The shotgun has a gold price
            // only, so the diamond block hides.
            g.Do("click " + row + "#2");
            Assert.Equal("Rifle", Text(center + "Name"));
            Assert.True(Active(center + "PriceDiamond"));
            Assert.Equal("1500", Text(center + "PriceGold/Text"));
            g.Do("click " + row + "#3");
            Assert.Equal("Shotgun", Text(center + "Name"));
            Assert.False(Active(center + "PriceDiamond"));
            Assert.Equal("2000", Text(center + "PriceGold/Text"));
            Assert.Equal("24", Text(center + "Damage/Value"));

            // The table description starts with the gun name followed by a space, a newline and a
            // space.
            g.Do("click Canvas/Buy");
            Assert.StartsWith("Shotgun \n ", Text(Table + "Desc"));
            Assert.False(Active(Table + "Diamond"));
            // The shotgun costs 2000 of 5000 gold, leaving 3000. The bought gun leaves the shop
            // list and the center returns to the SMG, the first gun for sale.
            g.Do("click " + Table + "Gold");
            Assert.Equal(3000, g.Profile.gold);
            Assert.Equal("3000", Text("Canvas/Gold"));
            string s = g.Show("Canvas/Guns/List");
            Assert.DoesNotContain("GunsSmall/gun4", s);
            Assert.Contains("GunsSmall/gun3", s);
            Assert.Equal("SMG", Text(center + "Name"));
            // The same small icon now appears in the owned list.
            Assert.Contains("[GunsSmall/gun4]", g.Do("toggle Canvas/Guns/ToggleShop off\nshow Canvas/Guns/List"));
        }

        [Fact]
        public void EquipBetweenOneAndSixGuns()
        {
            // Owned rows are clicked by the number after the #, counted from 1 like Row(n).
            const string row = "Canvas/Guns/List/OwnedItem(Clone)#";
            using var g = new TestGame();
            // Six more owned guns are added without marking them active, giving seven rows so the
            // six-gun cap can be reached.
            for (int i = 2; i <= 7; i++) g.Profile.userGuns.Add(new UserGun { gunId = "gun" + i });
            g.Do("scene UIEquip\ntoggle Canvas/ToggleChar off\ntoggle Canvas/Guns/ToggleShop off");
            // The counter is rich text, white while under the cap.
            Assert.Equal("<color=#FFFFFFFF>1/6</color>", Text("Canvas/Guns/Equipped"));
            // The equipped badge uses a language-specific sprite, here the Vietnamese one.
            Assert.Equal("UI/Equipped_vi", Row(1, "Equipped").GetComponent<Image>().sprite.name);
            Assert.False(Row(2, "Equipped").activeSelf);

            // The last equipped gun cannot be removed.
            Assert.Equal("GỠ BỎ", Text("Canvas/Buy/Text"));
            // Removing the only equipped gun is refused with a popup instead.
            g.Do("click Canvas/Buy");
            Assert.Equal("BẠN PHẢI TRANG BỊ TỐI THIỂU 1 KHẨU SÚNG", Text("Canvas/Popup/Box/Text"));
            g.Do("click Canvas/Popup/Box/Close");
            Assert.False(Active("Canvas/Popup/Box"));

            g.Do("click " + row + "2");
            Assert.True(Row(2, "Highlight").GetComponent<Image>().enabled);
            Assert.Equal("Súng tiểu liên", Text("Canvas/Guns/Center/Name"));
            Assert.Equal("TRANG BỊ", Text("Canvas/Buy/Text"));
            g.Do("click Canvas/Buy");
            Assert.Equal("<color=#FFFFFFFF>2/6</color>", Text("Canvas/Guns/Equipped"));
            Assert.True(Row(2, "Equipped").activeSelf);
            Assert.Equal("GỠ BỎ", Text("Canvas/Buy/Text"));
            // Rows 3 to 6 are equipped in turn, bringing the count to 6. At the cap the counter
            // turns green and has a space before the slash.
            for (int i = 3; i <= 6; i++) g.Do("click " + row + i + "\nclick Canvas/Buy");
            Assert.Equal("<color=#1DFF00FF>6 /6</color>", Text("Canvas/Guns/Equipped"));

            // A seventh is refused; removing one frees a slot.
            g.Do("click " + row + "7\nclick Canvas/Buy");
            // The refused seventh gun also stays unequipped in the profile, where index 6 is row
            // 7.
            Assert.Equal("BẠN PHẢI GỠ BỎ BỚT SÚNG TRƯớC KHI TRANG Bị THÊM", Text("Canvas/Popup/Box/Text"));
            Assert.False(g.Profile.userGuns[6].isActive);
            // Unequipping row 2 drops the count to 5, and this label is asserted as plain text
            // without a colour tag.
            g.Do("click Canvas/Popup/Box/Close\nclick " + row + "2\nclick Canvas/Buy");
            Assert.Equal("5/6", Text("Canvas/Guns/Equipped"));
            Assert.False(Row(2, "Equipped").activeSelf);

            // The restarted profile holds five equipped guns, and the second owned gun, index 1,
            // is not among them.
            using var again = g.Restart();
            Assert.Equal(5, again.Profile.userGuns.FindAll(u => u.isActive).Count);
            Assert.False(again.Profile.userGuns[1].isActive);
        }

        [Fact]
        public void SkillChargesAreBoughtAndCounted()
        {
            const string skills = "Canvas/Characters/Skills/";
            using var g = new TestGame();
            g.Do("scene UIEquip");
            // A new profile has no charges of skill 1.
            Assert.Equal("0", Text(skills + "Skill1/Count"));
            g.Do("click " + skills + "Skill1");
            Assert.Equal("Siêu súng \n Bắn đạn siêu mạnh", Text(Table + "Desc"));
            Assert.Equal("1000", Text(Table + "Gold/Text"));
            Assert.Equal("10", Text(Table + "Diamond/Text"));
            // Gold pays 1000 of 5000, leaving 4000, and adds one charge.
            g.Do("click " + Table + "Gold");
            Assert.Equal("1", Text(skills + "Skill1/Count"));
            Assert.Equal("4000", Text("Canvas/Gold"));
            // The same skill bought with diamonds costs 10 of 100, leaving 90, and adds a second
            // charge.
            g.Do("click " + skills + "Skill1\nclick " + Table + "Diamond");
            Assert.Equal("2", Text(skills + "Skill1/Count"));
            Assert.Equal("90", Text("Canvas/Diamonds"));

            // Sold for diamonds only (price type 1): no gold button; the next skill offers both again.
            Manager.Instance.GetStaticSkillByID("skill2").price_type = 1;
            // The diamond-only skill hides the gold button, and the table opened for skill 3 shows
            // it again, so the buttons are set for each skill as the table opens.
            g.Do("click " + skills + "Skill2");
            Assert.False(Active(Table + "Gold"));
            g.Do("click " + Table + "Diamond\nclick " + skills + "Skill3");
            Assert.Equal("1", Text(skills + "Skill2/Count"));
            Assert.True(Active(Table + "Gold"));

            using var again = g.Restart();
            // Both charges of skill 1 are stored across the restart.
            Assert.Equal(2, Manager.Instance.GetUserSkillByID("skill1").numb);
        }

        [Fact]
        public void StartNeedsAnOwnedCharacterAndLoadsMap1()
        {
            using var g = new TestGame();
            // Icon 3 is not owned, so Start is disabled. A click on it is reported as not
            // interactable and the scene does not change.
            g.Do("scene UIEquip\nclick " + Icons + "Icon3");
            Assert.False(Enabled("Canvas/Start"));
            Assert.Contains("not interactable", g.Do("click Canvas/Start"));
            Assert.Equal("UIEquip", SceneManager.GetActiveScene().name);
            g.Do("click " + Icons + "Icon1");
            Assert.Equal("BẮT ĐẦU", Text("Canvas/Start/Text"));
            // Gold set just before Start is still there after the restart, so starting a mission
            // stores the profile.
            g.Profile.gold = 1234;
            g.Do("click Canvas/Start");
            Assert.Equal("Map1", SceneManager.GetActiveScene().name);
            using var again = g.Restart();
            Assert.Equal(1234, again.Profile.gold);
        }
    }
}
