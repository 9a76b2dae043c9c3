/*
 * Declares both sides of column-selectable point exchange: exporters give one column's text per
 * index, given a number format, an angle type and a CSV flag; importers build a point from split
 * items and a column list.
 */
using System.Collections.Generic;

namespace QUADATIA.Data
{
    /// <summary>
    /// 可按用户选择的列导出的点
    /// </summary>
    public interface ICustomOutPut
    {
        string GetString(int index, string precision, AngleType agType, bool isCSV);
        List<string> InitialInPutList();
        string TagString { get; }
        List<int> IndexList { get; set; }
    }

    /// <summary>
    /// 可按用户选择的列导入的点
    /// </summary>
    public interface ICustomImport
    {
        List<string> StringList { get; }
        List<int> ImportList { get; set; }
        string TagString { get; }
        bool Initial(string[] items, List<string> OutPutList, AngleType agType);
    }
}
