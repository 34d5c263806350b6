/*
 * Runs two PlaceOrder calls on one Purchase, first with true and then with false, and prints
 * success or failure for each; it then waits for Enter before calling Restore.
 */
using System;
using OrderTransaction2;

namespace TransactionClient2
{ 
	class OrderClient
	{
		static void Main( string[] args )
		{
			Purchase objPurchase = new Purchase();

			Console.WriteLine ("\nこのトランザクションをコミットします。" );
			Console.WriteLine ("製品ID=2を10個注文します。" );
			if(objPurchase.PlaceOrder( true ) == true)
				Console.WriteLine ("トランザクションが成功しました。" );
			else
				Console.WriteLine ("トランザクションが失敗しました。" );

			Console.WriteLine ("\nトランザクションをロールバックする必要があります。" );
			Console.WriteLine ("製品ID=5を5個注文します。" );
			// The printed message says this order should be rolled back, so a failure report is
			// the expected outcome.
			if(objPurchase.PlaceOrder( false ) == true)
				Console.WriteLine ("トランザクションが成功しました。" );
			else
				Console.WriteLine ("トランザクションが失敗しました。" );

			Console.WriteLine ("\nデータベースを確認してください。[Enter]キーを押すと、データベースを元の状態に戻します。" );
			// Blocks here so the database can be checked before Restore runs.
			Console.ReadLine();

			objPurchase.Restore();
		}
	}
}
