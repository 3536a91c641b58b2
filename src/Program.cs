using System;
using System.Windows.Forms;

namespace LabelDesigning
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Windows Forms runs its message loop on a single-threaded apartment.
			Application.Run(new Form1());
		}
	}
}
