/*
 * Lists the construction kinds, from floors, walls and pillars to stations, storage, rafts, decor
 * and stairs. NewConstructionsValue keeps one in its Type field, and Floor is the default value.
 */
namespace NewBuild.GameDesignerData
{
    public enum NewConstructionTypes
    {
        Floor,
        Wall,
        Pillar,
        Ordinary,
        InWater,
        WallDecor,
        FloorHalf,
        Ladder,
        SupportFloor,
        Foundation,
        Booma,
        Cageorpen,
        Cageorpenfloat,
        CarpScrap,
        FuelStation,
        Insulator,
        Raft,
        RaftFloat,
        Storage,
        LampFloat,
        Blank,
        Roof,
        Decor,
        Stairs
    }
}
