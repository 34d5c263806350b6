/*
 * Runs two orders through one Purchase instance, passing true for the one announced as committed
 * and false for the one announced as rolled back, prints each result, then calls Restore after
 * Enter.
 */
using OrderTransaction2;
using System;

namespace TransactionClient
{
	class PurchaseDemo
	{
		static void Main(string[] args)
		{
			Purchase po = new Purchase();
			// コミットするトランザクションを実行
			Console.WriteLine("\nこのトランザクションをコミットします。");
			Console.WriteLine("製品ID=2を10個注文します。");
			if (po.PlaceOrder(true))
				Console.WriteLine("トランザクションが成功しました。");
			else
				Console.WriteLine("トランザクションが失敗しました。");
            
			// ロールバックするトランザクションを実行
			Console.WriteLine("\nトランザクションをロールバックする必要があります。");
			Console.WriteLine("製品ID=5を5個注文します。");
			if (po.PlaceOrder(false))
				Console.WriteLine("トランザクションが成功しました。");
			else
				Console.WriteLine("トランザクションが失敗しました。");


			// 前のトランザクションが機能したことを確認するためにデータベースをチェックします。
			Console.WriteLine("\nデータベースを確認してください。[Enter]キーを押すと、データベースを元の状態に戻します。");
			// Blocks here so the database can be checked before Restore changes it.
			Console.ReadLine();
			po.Restore();
        }
	}
}
