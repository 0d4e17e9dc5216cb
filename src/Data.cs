/*
 * Holds the static data tables, which the static constructor creates and fills once, before the
 * first use of any Data member. Init then runs on each table in a fixed order, starting with
 * Cricketer.
 */
using UnityEngine;

public class Data
{
    public static DataTypes.SheetCricketer Cricketer;
    public static DataTypes.SheetCricketerStatType CricketerStatType;
    public static DataTypes.SheetPack Pack;
    public static DataTypes.SheetPlayerCardType PlayerCardType;
    public static DataTypes.SheetEquipment Equipment;
    public static DataTypes.SheetManufacturer Manufacturer;

    static Data()
    {
        Cricketer = new DataTypes.SheetCricketer();
        CricketerStatType = new DataTypes.SheetCricketerStatType();
        Pack = new DataTypes.SheetPack();
        PlayerCardType = new DataTypes.SheetPlayerCardType();
        Equipment = new DataTypes.SheetEquipment();
        Manufacturer = new DataTypes.SheetManufacturer();

        Cricketer.Init();
        CricketerStatType.Init();
        Pack.Init();
        PlayerCardType.Init();
        Equipment.Init();
        Manufacturer.Init();
    }
}
