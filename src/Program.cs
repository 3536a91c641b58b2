using System;
using System.Windows.Forms;

namespace LabelDesigning
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[MTAThread]
		static void Main() 
		{
			// The form runs its message loop on the MTA entry thread.
			Application.Run(new Form1());
		}
	}
}
