/*
 * Declares a Visual Basic-style standard module holding one shared timestamp field for the whole
 * assembly.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;


namespace VB_Test
{
	using Microsoft.VisualBasic;
	
	[StandardModuleAttribute()]
	internal sealed class Module1
	{
		
		/// <summary>
		/// Holds DateTime.MinValue until some code assigns it.
		/// </summary>
		public static DateTime startTime;
		
	}
	
}
