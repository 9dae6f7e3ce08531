/*
 * Module that, on init, creates a record manager object under its own transform and binds it; on
 * cleanup it unbinds, destroys and clears it, mirroring init with the base call last.
 */
using System;
using ZenmeNia;
using Game;
using Sdk;
using UnityEngine;

public class GameVideoModul : TallenorModuleBase
{
    private GameRecordManage recordManager;

    public GameVideoModul()
    {
    }

    protected override void InitObjects()
    {
        base.InitObjects();
        recordManager =
            TallenorLoad.InstantiateOrCreate<GameRecordManage>("ModulObject/recordViedoModule",
                transform, TallenorLoad.TransStayOption.Non);

        BindValue(recordManager);
    }

    protected override void CleanObjects()
    {
        Unbind<GameRecordManage>();
        UnityEngine.Object.Destroy(recordManager.gameObject);
        recordManager = null;
        base.CleanObjects();
    }
}
