/*
 * Builds the three menu scenes, each on its own Canvas, and provides two helpers that the gameplay
 * builders also call. Label gives every text both language strings through a CheckLanguage
 * component, and ExitDialog builds a hidden quit dialog. UIMenu and UIMission include that dialog,
 * while EndGame has only a title and a back button. Every button is wired to the component added
 * on its own object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // The menu scenes: UIMenu (1), UIMission (2), EndGame (6).
    public static class MenuScenes
    {
        public static void BuildMenu()
        {
            GameObject canvas = Editor.Obj("Canvas");
            Button play = Editor.Button("ButtonPlay", canvas);
            // The button's listener is Click on the Button_Chose_Level_Ctr added to the same
            // object.
            play.onClick.AddListener(play.gameObject.AddComponent<Button_Chose_Level_Ctr>().Click);
            Label("Text", play.gameObject, "CHƠI", "PLAY");
            ExitDialog(canvas);
        }

        public static void BuildMission()
        {
            GameObject canvas = Editor.Obj("Canvas");
            Label("Title", canvas, "CHỌN NHIỆM VỤ", "CHOOSE MISSION");
            BackButton(canvas);
            ExitDialog(canvas);
        }

        public static void BuildEndGame()
        {
            GameObject canvas = Editor.Obj("Canvas");
            Label("Title", canvas, "CHÚC MỪNG! BẠN ĐÃ HOÀN THÀNH TRÒ CHƠI", "CONGRATULATIONS! YOU HAVE FINISHED THE GAME");
            BackButton(canvas);
        }

        // "ExitDialog": Escape (Button_Escape_Manager) and the quit dialog, "Content" with Yes/No, and its "BgBlack".
        public static void ExitDialog(GameObject canvas)
        {
            GameObject go = Editor.Obj("ExitDialog", canvas);
            go.AddComponent<Button_Escape_Manager>();
            Dialog_ExitGame_Manager d = go.AddComponent<Dialog_ExitGame_Manager>();
            // The black backdrop and the Content panel both start inactive, so the dialog shows
            // nothing until Dialog_ExitGame_Manager activates them.
            Editor.Set(d, "bgBlack", Editor.Inactive(Editor.Image("BgBlack", go).gameObject));
            GameObject cont = Editor.Inactive(Editor.Obj("Content", go));
            Editor.Set(d, "cont", cont);
            Label("Message", cont, "BẠN CÓ MUỐN THOÁT TRÒ CHƠI?", "DO YOU WANT TO QUIT THE GAME?");
            // Yes and No sit inside the hidden Content and call the dialog manager's handlers.
            Label("Text", Editor.Button("Yes", cont, d.ClickButtonYes).gameObject, "CÓ", "YES");
            Label("Text", Editor.Button("No", cont, d.ClickButtonNo).gameObject, "KHÔNG", "NO");
        }

        // A label that CheckLanguage fills in its Start; the Vietnamese text is also its editor value.
        public static Text Label(string name, GameObject parent, string vi, string en)
        {
            // The Vietnamese string is the text's starting value, and CheckLanguage also receives
            // both strings.
            Text t = Editor.Text(name, parent, vi);
            CheckLanguage c = t.gameObject.AddComponent<CheckLanguage>();
            Editor.Set(c, "str_vi", vi);
            Editor.Set(c, "str_en", en);
            return t;
        }

        static void BackButton(GameObject canvas)
        {
            Button back = Editor.Button("ButtonBack", canvas);
            back.onClick.AddListener(back.gameObject.AddComponent<ButtonBack>().Click);
            Label("Text", back.gameObject, "QUAY LẠI", "BACK");
        }
    }
}
