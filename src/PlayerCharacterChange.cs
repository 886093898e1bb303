/*
 * Switches which player character model is visible, keeping exactly one entry of characterList
 * active. StartCharacter picks the model for any level by range at game start. UpdateCharacter
 * reacts only to the exact milestone levels. Both share the same thresholds and route through
 * ChangeCharacter.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerCharacterChange : MonoBehaviour
{
    public static PlayerCharacterChange inst;

    public List<PlayerCharacter> characterList;

    void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }
    }

    // 캐릭터 변경
    public void ChangeCharacter(int id)
    {
        // Hide every model first so only the chosen id stays visible; id must be a valid index.
        for (int i = 0; i < characterList.Count; i++)
        {
            characterList[i].gameObject.SetActive(false);
        }
        characterList[id].gameObject.SetActive(true);
    }

    // 게임 시작시 캐릭터 변경
    public void StartCharacter(int level)
    {
        // Ranges map levels to nine indices: e.g. level 120 fails <50 and <100, passes <150,
        // giving index 2; level 2000 or more gives 8.
        if (level < 50)
        {
            ChangeCharacter(0);
        }
        else if (level < 100)
        {
            ChangeCharacter(1);
        }
        else if (level < 150)
        {
            ChangeCharacter(2);
        }
        else if (level < 300)
        {
            ChangeCharacter(3);
        }
        else if (level < 600)
        {
            ChangeCharacter(4);
        }
        else if (level < 1000)
        {
            ChangeCharacter(5);
        }
        else if (level < 1500)
        {
            ChangeCharacter(6);
        }
        else if (level < 2000)
        {
            ChangeCharacter(7);
        }
        else if (level >= 2000)
        {
            ChangeCharacter(8);
        }
    }

    // 진화할 때마다 캐릭터 변경
    public void UpdateCharacter(int level)
    {
        // Exact matches only: a level like 51 changes nothing, so this must be called at each
        // milestone level.
        if (level == 50)
        {
            ChangeCharacter(1);
        }
        else if (level == 100)
        {
            ChangeCharacter(2);
        }
        else if (level == 150)
        {
            ChangeCharacter(3);
        }
        else if (level == 300)
        {
            ChangeCharacter(4);
        }
        else if (level == 600)
        {
            ChangeCharacter(5);
        }
        else if (level == 1000)
        {
            ChangeCharacter(6);
        }
        else if (level == 1500)
        {
            ChangeCharacter(7);
        }
        else if (level == 2000)
        {
            ChangeCharacter(8);
        }
    }
}
