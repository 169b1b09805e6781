/*
 * Skill effect kinds used by SkillValue.Effects, SkillEffectAdd and SkillEffectDescription. The
 * trailing comments give each member's implicit integer value. Because the values depend on
 * position, inserting or reordering members shifts every later number and changes which effect any
 * stored integer maps to.
 */
namespace DefaultNamespace
{
    public enum SkillEffectType
    {
        ResExp,                //0
        SurSlow,                //1
        UniChance,              //2  
        Stomach,                //3
        ChanceFood,             //4
        Throat,                 //5
        PickFuel,               //6
        Logger,                 //7
        MoreThings,             //8
        FastFly,                //9
        FastMove,              //10
        PickOre,                //11
        RecoveryHP,            //12 
        LessNoise,             //13
        CookFood,              //14
        Earner,                //15
        IncUpgrade,            //16
        CheapRepair,           //17
        Chemistry,             //18
        Grow,                  //19
        Engineer,              //20
        GunMake,               //21
        IncArmor,              //22 
        BuildExp,              //23 
        Smithy,                //24
        ForBuilding,           //25
        PickaxeFight,          //26
        SpearFight,            //27
        AxeFight,              //28
        BowFight,              //29
        AttackShot,            //30
        MaxHP,                 //31
        SniperShot,            //32
        Headshot,              //33
        MaxDmg,                //34
        NoAmmo,                //35
        MeleeShot,             //36
        Defence,               //37
        /// <summary>
        /// This member has no index comment; it follows Defence (37), so its value is 38.
        /// </summary>
        ExpFight
    }
}
