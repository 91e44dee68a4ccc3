using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    // UIEquip (build index 4): the character tab (icons, story, upgrade bars, skills) and the gun tab (shop and
    // warehouse lists, the centre item panel with its stat bars), the buy/equip button, the buy table, the popup,
    // the start button, the gold and diamond labels.
    public static class EquipScene
    {
        public static void Build()
        {
            // Listeners registered in Start, and the lists read in Start, must be ready before the tabs and the
            // character list post their first events.
            EngineHost.SetExecutionOrder(typeof(Toggle_Shop_WareHouse_Ctrl), 10);
            EngineHost.SetExecutionOrder(typeof(List_Icon_Character_Manager), 10);
            EngineHost.SetExecutionOrder(typeof(Toggle_Show_Equip_Char_Manager), 20);

            GameObject canvas = Editor.Obj("Canvas");
            UIEquip ui = canvas.AddComponent<UIEquip>();
            Editor.Set(ui, "txtGold", Editor.Text("Gold", canvas));
            Editor.Set(ui, "txtDiamon", Editor.Text("Diamonds", canvas));
            Editor.Button("Back", canvas, ui.ButtonBack);
            Editor.Button("Cash", canvas, ui.ButtonCash);

            Toggle toggleChar = Editor.Toggle("ToggleChar", canvas, true);
            MenuScenes.Label("Text", toggleChar.gameObject, "NHÂN VẬT", "CHARACTERS");
            GameObject chars = Editor.Obj("Characters", canvas);
            GameObject guns = Editor.Obj("Guns", canvas);
            UI_ShowContent_Equip_Shop_Manager content = canvas.AddComponent<UI_ShowContent_Equip_Shop_Manager>();
            Editor.Set(content, "ui_Char", chars);
            Editor.Set(content, "ui_Equip", guns);
            Toggle_Show_Equip_Char_Manager tabs = toggleChar.gameObject.AddComponent<Toggle_Show_Equip_Char_Manager>();
            Editor.Set(tabs, "toggleChar", toggleChar);
            Editor.Set(tabs, "TurCharacter", Hint("Hint", chars, "Hint/Character"));
            Editor.Set(tabs, "TurShop", Hint("ShopHint", guns, "Hint/Shop"));
            toggleChar.onValueChanged.AddListener(on => tabs.Change_Value());

            BuildCharacters(chars);
            BuildGuns(guns);

            Button buy = Editor.Button("Buy", canvas);
            Button_Buy_Ctr buyCtr = buy.gameObject.AddComponent<Button_Buy_Ctr>();
            Editor.Set(buyCtr, "btnBuy", buy);
            Editor.Set(buyCtr, "txtCont", Editor.Text("Text", buy.gameObject));
            buy.onClick.AddListener(buyCtr.ClickBuy);

            Button start = Editor.Button("Start", canvas);
            MenuScenes.Label("Text", start.gameObject, "BẮT ĐẦU", "START");
            Button_Start_Game_Ctr startCtr = start.gameObject.AddComponent<Button_Start_Game_Ctr>();
            Editor.Set(startCtr, "btnStart", start);
            start.onClick.AddListener(startCtr.ClickButton);

            GameObject table = Editor.Obj("BuyTable", canvas);
            TableBuyItemManager tableCtr = table.AddComponent<TableBuyItemManager>();
            GameObject panel = Editor.Inactive(Editor.Obj("Panel", table));
            Editor.Set(tableCtr, "cont", panel);
            Editor.Set(tableCtr, "iconItem", Editor.Image("Icon", panel));
            Editor.Set(tableCtr, "desc", Editor.Text("Desc", panel));
            Button gold = Editor.Button("Gold", panel);
            Editor.Text("Text", gold.gameObject);
            Editor.Set(tableCtr, "btnGold", gold);
            Button diamond = Editor.Button("Diamond", panel);
            Editor.Text("Text", diamond.gameObject);
            Editor.Set(tableCtr, "btnDiamon", diamond);
            Editor.Button("Close", panel, tableCtr.Remove);

            GameObject popup = Editor.Obj("Popup", canvas);
            PopupMessengerManager popupCtr = popup.AddComponent<PopupMessengerManager>();
            Editor.Set(popupCtr, "bg", Editor.Inactive(Editor.Image("Bg", popup).gameObject));
            GameObject box = Editor.Inactive(Editor.Obj("Box", popup));
            Editor.Set(popupCtr, "cont", box);
            Editor.Set(popupCtr, "txtCont", Editor.Text("Text", box));
            Editor.Button("Close", box, popupCtr.Set_Out);
        }

        static void BuildCharacters(GameObject chars)
        {
            GameObject icons = Editor.Obj("Icons", chars);
            icons.AddComponent<List_Icon_Character_Manager>();
            for (int i = 1; i <= 4; i++)
            {
                Button b = Editor.Button("Icon" + i, icons);
                Icon_Character_Manager icon = b.gameObject.AddComponent<Icon_Character_Manager>();
                Editor.Set(icon, "imgFaceChar", b.GetComponent<Image>());
                Editor.Set(icon, "Lock", Editor.Image("Lock", b.gameObject, "UI/Lock").gameObject);
                Editor.Set(icon, "img_Selected", Editor.Image("Selected", b.gameObject, "UI/Selected").gameObject);
                b.onClick.AddListener(icon.Click);
            }

            Text story = Editor.Text("Story", chars);
            Editor.Set(story.gameObject.AddComponent<Character_Story_Ctr>(), "txtStory", story);
            Image full = Editor.Image("FullBody", chars);
            Editor.Set(full.gameObject.AddComponent<FullImageCharacterCtrl>(), "imgFullBody", full);

            HeathPowerManager hp = Editor.Obj("HP", chars).AddComponent<HeathPowerManager>();
            PowerBar(hp, hp.ClickButton);
            ArmoPowerManager armour = Editor.Obj("Armour", chars).AddComponent<ArmoPowerManager>();
            PowerBar(armour, armour.ClickButton);
            GunPowerManager damage = Editor.Obj("Damage", chars).AddComponent<GunPowerManager>();
            PowerBar(damage, damage.ClickButton);

            GameObject skills = Editor.Obj("Skills", chars);
            skills.AddComponent<List_Skill_Manager>();
            for (int i = 1; i <= 6; i++)
            {
                Button b = Editor.Button("Skill" + i, skills);
                Button_Skill_Ctrl skill = b.gameObject.AddComponent<Button_Skill_Ctrl>();
                Editor.Set(skill, "iconSkill", b.GetComponent<Image>());
                Editor.Set(skill, "txtnumber", Editor.Text("Count", b.gameObject));
                b.onClick.AddListener(skill.Click);
            }
        }

        static void BuildGuns(GameObject guns)
        {
            Toggle toggleShop = Editor.Toggle("ToggleShop", guns, true);
            MenuScenes.Label("Text", toggleShop.gameObject, "CỬA HÀNG", "SHOP");
            Toggle_Shop_WareHouse_Ctrl shop = toggleShop.gameObject.AddComponent<Toggle_Shop_WareHouse_Ctrl>();
            Editor.Set(shop, "toggleShop", toggleShop);
            Editor.Set(shop, "TurBought", Hint("WarehouseHint", guns, "Hint/Warehouse"));
            toggleShop.onValueChanged.AddListener(on => shop.ChangeValue());

            GameObject list = Editor.Obj("List", guns);
            List_Scroll_Content_Manager rows = list.AddComponent<List_Scroll_Content_Manager>();
            Editor.Set(rows, "paren", list.transform);
            Editor.Set(rows, "child_shop", ShopRow());
            Editor.Set(rows, "child_bought", OwnedRow());

            GameObject center = Editor.Obj("Center", guns);
            UI_Center_Item_Manager item = center.AddComponent<UI_Center_Item_Manager>();
            Editor.Set(item, "fullItem", Editor.Image("FullBody", center));
            Editor.Set(item, "txtName", Editor.Text("Name", center));
            Editor.Set(item, "btnCostGold", Price("PriceGold", center, "UI/Gold"));
            Editor.Set(item, "btnCostDiamon", Price("PriceDiamond", center, "UI/Diamond"));
            StatBar(Editor.Obj("Damage", center).AddComponent<DamageGunCtrl>(), 100);
            StatBar(Editor.Obj("Speed", center).AddComponent<SpeedGunCtrl>(), 200);
            StatBar(Editor.Obj("Range", center).AddComponent<RankGunCtrl>(), 200);
            StatBar(Editor.Obj("Aoe", center).AddComponent<AoeBoomCtrl>(), 20);
            StatBar(Editor.Obj("CostShot", center).AddComponent<CostShotCtrl>(), 20);

            Text equipped = Editor.Text("Equipped", guns);
            Editor.Set(equipped.gameObject.AddComponent<Text_Show_Item_Selected>(), "txt_numberSelect", equipped);
        }

        // A gun for sale in the shop list.
        static GameObject ShopRow()
        {
            GameObject row = EngineHost.CreatePrefab("ShopItem");
            Child_List_Gun_Shop_Ctrl ctrl = row.AddComponent<Child_List_Gun_Shop_Ctrl>();
            Editor.Set(ctrl, "iconItem", Editor.Image("Icon", row));
            Editor.Set(ctrl, "selected", Editor.Inactive(Editor.Image("Selected", row, "UI/Selected").gameObject));
            row.AddComponent<Image>();
            row.AddComponent<Button>().onClick.AddListener(ctrl.Click);
            return row;
        }

        // A gun the player owns, with its equipped badge and the highlight of the row last tapped.
        static GameObject OwnedRow()
        {
            GameObject row = EngineHost.CreatePrefab("OwnedItem");
            Child_List_Gun_Bought_Ctr ctrl = row.AddComponent<Child_List_Gun_Bought_Ctr>();
            Editor.Set(ctrl, "iconItem", Editor.Image("Icon", row));
            Editor.Set(ctrl, "selected", Editor.Image("Equipped", row).gameObject);
            Editor.Set(ctrl, "spr_active_vi", Editor.Sprite("UI/Equipped_vi"));
            Editor.Set(ctrl, "spr_active_en", Editor.Sprite("UI/Equipped_en"));
            ctrl.active = Hint("Highlight", row, "UI/Highlight");
            row.AddComponent<Image>();
            row.AddComponent<Button>().onClick.AddListener(ctrl.Click);
            return row;
        }

        // A price badge: its child Text shows the amount.
        static GameObject Price(string name, GameObject parent, string sprite)
        {
            GameObject price = Editor.Image(name, parent, sprite).gameObject;
            Editor.Text("Text", price);
            return price;
        }

        static void PowerBar(MonoBehaviour bar, UnityAction click)
        {
            Editor.Set(bar, "imgFill", Editor.Image("Fill", bar.gameObject, "UI/Bar"));
            Editor.Set(bar, "number", Editor.Text("Value", bar.gameObject));
            Editor.Set(bar, "btnBuyMore", Editor.Button("Buy", bar.gameObject, click));
        }

        static void StatBar(MonoBehaviour bar, int max)
        {
            Editor.Set(bar, "imgFill", Editor.Image("Fill", bar.gameObject, "UI/Bar"));
            Editor.Set(bar, "txtValue", Editor.Text("Value", bar.gameObject));
            Editor.Set(bar, "maxValue", max);
        }

        // An image the scripts turn on (a one-time hint, the row highlight); off as the scene starts.
        static Image Hint(string name, GameObject parent, string sprite)
        {
            Image image = Editor.Image(name, parent, sprite);
            image.enabled = false;
            return image;
        }
    }
}
