/*
 * Plain record for one mine type: its type id, last update time as an int, held count and total
 * production.
 */
using System;


public class MinesData
{
	public uint TypeID;
	public Int32 LastUpdateTime;
	public uint HaveNum;
    public uint TotalProdution;

}
