/*
 * Sets the background sprite at each new game from the player's current map index. Indexes 0
 * through 8 pick the matching entry of sprMap. Any other index leaves the previous sprite in
 * place.
 */
using ObServerDispatcher;
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{

    [SerializeField]
    Sprite[] sprMap;
    [SerializeField]
    SpriteRenderer Bg;

    private void Awake()
    {
        this.RegisterListener(EventID.Create_New_Game, (sender, param) => CallBack_CreateNewGame());
    }
    private void CallBack_CreateNewGame()
    {
        int value = Manager.Instance.playerProfile.currentMapIndex;
        // Each case maps the index to the same sprMap slot, so map 3 shows sprMap[3]. sprMap must
        // hold an entry for every index that can occur, up to nine for index 8, to avoid an
        // out-of-range error.
        switch (value)
        {
            case 0:
                {
                    Bg.sprite = sprMap[0];
                    break;
                }
            case 1:
                {
                    Bg.sprite = sprMap[1];
                    break;
                }
            case 2:
                {
                    Bg.sprite = sprMap[2];
                    break;
                }
            case 3:
                {
                    Bg.sprite = sprMap[3];
                    break;
                }
            case 4:
                {
                    Bg.sprite = sprMap[4];
                    break;
                }
            case 5:
                {
                    Bg.sprite = sprMap[5];
                    break;
                }
            case 6:
                {
                    Bg.sprite = sprMap[6];
                    break;
                }
            case 7:
                {
                    Bg.sprite = sprMap[7];
                    break;
                }
            case 8:
                {
                    Bg.sprite = sprMap[8];
                    break;
                }
        }
    }
}
