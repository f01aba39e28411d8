/*
 * Writes a row field to a grid cell as time span text: null, empty or "0" shows as blank.
 */
using System;
using calrora;
using calrora.Grid.Cells;
using System.Data;

namespace ControlLib
{
	/// <summary>
	/// Summary description for TimeSpanFormatter.
	/// </summary>
	[Serializable]
	public class TimeSpanFormatter : BasicFormatter
	{
		public TimeSpanFormatter(string field):base(field)
		{}

		public TimeSpanFormatter():base(null)
		{
		}

		public override void SetData (DataRow row, BasicLook look)
		{
			object Result	= CheckNulls(row,this.FieldName);

			if(Result == null || Result.ToString() == "" || Result.ToString() == "0")
			{
				Result		= "";
			}
			else
			{
				string hack	= Result.ToString();
				// No unit letter among y, m, w, d and h means a bare number, read as days: "3"
				// becomes "3d", while "2w" stays as it is.
				if(hack.IndexOfAny("ymwdh".ToCharArray()) == -1)
					hack	+= "d";
				Result		= hack;
			}


			look.SetSetting(eBasicLookSettings.Value,Result);
		}
	}
}
