/*
 * Builds a character's look from one stored outfit and applies it to a role entity: clothing keys
 * go to the entity's Dress, and three colour indices go to makeup. The constructor fills every
 * field, then AddDress is called with an entity and role id. AddDress adds each non-empty item.
 * For accessory, glasses, beards and moustache it instead removes that role's category when the
 * slot is empty. It then calls AddMakeup, so one AddDress call sets both clothing and colours.
 */
using TallenorPlay;
using Game;
using System.Collections.Generic;

public class RoleData
{
    public string m_name;
    public string m_hair;
    public string m_top;
    public string m_bottom;
    public string m_shose;
    public string m_outfiter;
    /// <summary>
    /// These colour indices are passed unchanged into the makeup data, with no range check here.
    /// </summary>
    public int m_SkinColor;
    public int m_HairColor;
    public int m_EyeColor;
    public string m_accessory;
    public string m_glasses;
    public string m_moustache;
    public string m_beards;


    /// <summary>
    /// The parameters are copied in order. The three colour ints sit between outfiter and
    /// accessory, and moustache comes before beards, so positional calls must match this order.
    /// </summary>
    public RoleData(string name, string hair, string top, string bottom, string shose, string outfiter, int pSkinColor, int pHairColor, int pEyeColor, string accessory, string glasses, string moustache, string beards)
    {
        this.m_name = name;
        this.m_hair = hair;
        this.m_top = top;
        this.m_bottom = bottom;
        this.m_shose = shose;
        this.m_outfiter = outfiter;
        this.m_SkinColor = pSkinColor;
        this.m_HairColor = pHairColor;
        this.m_EyeColor = pEyeColor;
        this.m_accessory = accessory;
        this.m_glasses = glasses;
        this.m_moustache = moustache;
        this.m_beards = beards;
    }

    /// <summary>
    /// The role id selects the holder keys used for removal and is passed on to AddMakeup.
    /// </summary>
    public void AddDress(TallenorRoleEntity entity, GameRoleID roleID)
    {
        // For hair, bottom, shose, top and outfiter, an empty or null key adds nothing and removes
        // nothing, so the entity keeps whatever it already wears in those slots.
        if (!string.IsNullOrEmpty(this.m_hair))
        {
            entity.Dress.AddDressItem(this.m_hair, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }

        if (!string.IsNullOrEmpty(this.m_bottom))
        {
            entity.Dress.AddDressItem(this.m_bottom, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        if (!string.IsNullOrEmpty(this.m_shose))
        {
            entity.Dress.AddDressItem(this.m_shose, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        // Only the top and outfiter items run GameDressupData.ReplaceDoubleMaterials, and it runs
        // inside the callback that AddDressItem receives, not right after the call.
        if (!string.IsNullOrEmpty(this.m_top))
        {
            entity.Dress.AddDressItem(this.m_top, delegate (TallenorDressItemModelSet modelSet)
            {
                GameDressupData.ReplaceDoubleMaterials(entity, roleID);
            });
        }
        if (!string.IsNullOrEmpty(this.m_outfiter))
        {
            entity.Dress.AddDressItem(this.m_outfiter, delegate (TallenorDressItemModelSet modelSet)
            {
                GameDressupData.ReplaceDoubleMaterials(entity, roleID);
            });
        }
        // For the four optional slots, an empty value actively clears the category. For example,
        // an outfit with no glasses removes any glasses left from an earlier outfit.
        if (!string.IsNullOrEmpty(this.m_accessory))
        {
            entity.Dress.AddDressItem(this.m_accessory, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        else
        {
            // The accessory slot maps to the Necklace category when it is cleared.
            string dressKey_acce = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleID, EDressupCategory.Necklace);
            entity.Dress.RemoveDressItemByCategory(dressKey_acce);
        }

        if (!string.IsNullOrEmpty(this.m_glasses))
        {
            entity.Dress.AddDressItem(this.m_glasses, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        else
        {
            string dressKey_glasses = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleID, EDressupCategory.Glasses);
            entity.Dress.RemoveDressItemByCategory(dressKey_glasses);
        }
        if (!string.IsNullOrEmpty(this.m_beards))
        {
            entity.Dress.AddDressItem(this.m_beards, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        else
        {
            string dressKey_beards = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleID, EDressupCategory.Beards);
            entity.Dress.RemoveDressItemByCategory(dressKey_beards);
        }
        if (!string.IsNullOrEmpty(this.m_moustache))
        {
            entity.Dress.AddDressItem(this.m_moustache, delegate (TallenorDressItemModelSet modelSet)
            {
            });
        }
        else
        {
            string dressKey_moustache = GameDressupData.GetHolderKeyByRoleIdAndCategory(roleID, EDressupCategory.Moustache);
            entity.Dress.RemoveDressItemByCategory(dressKey_moustache);
        }
        //颜色设置
        AddMakeup(entity, roleID);
    }

    /// <summary>
    /// Makeup is also applied on its own when only colours change, without re-dressing.
    /// </summary>
    public void AddMakeup(TallenorRoleEntity entity, GameRoleID roleID)
    {
        // Any role other than Tallenor takes the second set of categories.
        bool isTallenor = roleID == GameRoleID.Tallenor;
        // The category enum differs per role, so the same colour index lands in a different
        // category: for Tallenor skin is 31, hair 26, eye 2; otherwise 30, 27, 15.
        TallenorMakeupCategory skinCategory = (TallenorMakeupCategory)(isTallenor ? 31 : 30);
        TallenorMakeupCategory hairCategory = (TallenorMakeupCategory)(isTallenor ? 26 : 27);
        TallenorMakeupCategory eyeCategory = (TallenorMakeupCategory)(isTallenor ? 2 : 15);

        // The list always holds exactly three entries, in the order skin, hair, eye. Each entry
        // pairs a role-specific category with the stored index.
        List<GameCharacterMakeupData> makeupDataList = new List<GameCharacterMakeupData>();
        makeupDataList.Add(new GameCharacterMakeupData(skinCategory, this.m_SkinColor));
        makeupDataList.Add(new GameCharacterMakeupData(hairCategory, this.m_HairColor));
        makeupDataList.Add(new GameCharacterMakeupData(eyeCategory, this.m_EyeColor));
        // The whole list goes to the shared GameCreateRoleTool instance in one call.
        GameCreateRoleTool.Instance.SetAllMakeupData(entity, makeupDataList);
    }
}
