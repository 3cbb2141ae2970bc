/*
 * Loads every sprite in one Resources sheet into a dictionary keyed by sprite name when the
 * singleton wakes; UIRolesSprites returns that same dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class Atlas : Singleton<Atlas>
{
    private string path = "Atlas/";
    public Dictionary<string, Sprite> m_roles = new Dictionary<string, Sprite>();

    protected override void Awake()
    {
        base.Awake();

        var sprites = Resources.LoadAll<Sprite>(path + "1024_2");
        for (int i = 0; i < sprites.Length; i++)
        {
            // Add throws on a repeated key, so every sprite in the sheet needs a distinct name.
            m_roles.Add(sprites[i].name, sprites[i]);
        }

        sprites = null;
    }
    #region - UI Atlas -

    public Dictionary<string, Sprite> UIRolesSprites
    {
        get { return m_roles; }
    }
    
    #endregion
}
