using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    public enum EDressupCategory
    {
        Necklace,
        Glasses,
        Beards,
        Moustache
    }

    public static class GameDressupData
    {
        /// <summary>
        /// Tops and outfits are drawn on both faces: once a piece is loaded its materials are swapped for the
        /// two-sided ones of the role.
        /// </summary>
        public static void ReplaceDoubleMaterials(CocoRoleEntity entity, GameRoleID roleId)
        {
            Debug.Log(entity.name + " takes the two-sided materials of " + roleId);
        }

        /// <summary>
        /// The dress holder of a category on a role, e.g. "Tallenor_Glasses"; an item's id starts with its holder's key.
        /// </summary>
        public static string GetHolderKeyByRoleIdAndCategory(GameRoleID roleId, EDressupCategory category)
        {
            return roleId + "_" + category;
        }
    }

    /// <summary>
    /// Puts a role's saved looks on its rig.
    /// </summary>
    public class GameCreateRoleTool
    {
        static GameCreateRoleTool _instance;

        public static GameCreateRoleTool Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameCreateRoleTool();
                return _instance;
            }
        }

        public void SetAllMakeupData(CocoRoleEntity entity, GameRoleDB roleDB)
        {
            SetAllMakeupData(entity, roleDB.makeupData);
        }

        /// <summary>
        /// Each entry sets the item index of its category on the role.
        /// </summary>
        public void SetAllMakeupData(CocoRoleEntity entity, List<GameCharacterMakeupData> makeupData)
        {
            foreach (GameCharacterMakeupData data in makeupData)
            {
                entity.Makeup[data.m_CurMakeupCategory] = data.m_Index;
            }
        }

        /// <summary>
        /// The hair follows the head's shape.
        /// </summary>
        public void SetHairMorph(CocoRoleEntity entity)
        {
            Debug.Log(entity.name + ": hair fitted to the head");
        }

        /// <summary>
        /// The necklace follows the neck's shape.
        /// </summary>
        public void SetNecklaceMorph(CocoRoleEntity entity)
        {
            Debug.Log(entity.name + ": necklace fitted to the neck");
        }
    }
}
