/*
 * On a tap, adds the combined per-click gold, counts the click and plays one of two coin sounds.
 * When a 3D raycast from the touch hits this same object, it shows a coin at the hit point,
 * reusing an inactive pooled coin or instantiating one.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldClickButton : MonoBehaviour
{
    public Coin coin;
    List<Coin> coins;
    public Transform coinGroup;

    void Awake()
    {
        coins = new List<Coin>();
        // GoldClick reads Input.GetTouch(0), so it must be called while a touch is active.
        Input.multiTouchEnabled = false;
    }
    public void GoldClick()
    {
        Vector2 mousePosition = Input.GetTouch(0).position;
        var mousePosNear = Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, Camera.main.nearClipPlane));
        var mousePosFar = Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, Camera.main.farClipPlane));
        // The ray runs from the near-clip point through the far-clip point under the tapped pixel.
        var ray = new Ray(mousePosNear, mousePosFar - mousePosNear);
        DataController.Inst.gold += DataController.Inst.goldPerClick + DataController.Inst.addGoldPerClick + DataController.Inst.BuffGoldPerClick;
        DataController.Inst.challengeClickCount++;

        //Event Sounds Start
        int soundIndex = Random.Range(0, 2);
        if (soundIndex == 0)
        {
            SoundController.inst.EffectSound(eSoundEffect.ClickCoin01);
        }
        else
        {
            SoundController.inst.EffectSound(eSoundEffect.ClickCoin02);
        }
        //Event Sounds End

        if (Physics.Raycast(ray, out RaycastHit hitInfo))
        {
            if (gameObject == hitInfo.transform.gameObject) //몬스터 Sprite를 누르면 코인 Sprite가 생성됨.
            {
                bool newCoin = true;
                // The pool only grows. For example, with three pooled coins all active, a fourth
                // is instantiated and kept.
                for (int i = 0; i < coins.Count; i++) //오브젝트풀링 안에 있는 코인을 한번 검사함, 만약 다 활성화 중인 경우 새로운 코인을 오브젝트 풀에 추가 후 생성.
                {
                    if (!coins[i].gameObject.activeInHierarchy)
                    {
                        coins[i].gameObject.SetActive(true);
                        coins[i].transform.position = hitInfo.point;
                        newCoin = false;
                        break;
                    }
                }
                if (newCoin)
                {
                    Coin c = Instantiate(coin);
                    coins.Add(c);

                    c.transform.parent = coinGroup;
                    c.transform.position = hitInfo.point;
                }
                newCoin = true;
            }

        }


    }


}
