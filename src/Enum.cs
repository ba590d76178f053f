namespace ElroNex
{
	/// <summary>
	/// パブリック列挙体
	/// </summary>
	// ****** メッセージボックスタイプ列挙 ******
   internal enum VallelixMsgType
   {
      MsgTypeNone,   // 意味無し
      MsgTypeInfo,   // 情報メッセージ
      MsgTypeWarning,   // 警告メッセージ
      MsgTypeError   // エラーメッセージ
   }

   // ****** デバック出力先列挙 ******
   internal enum VallelixDebugDst : int
   {
      /// <summary>
      /// Destinations are single bits, so they can be combined. DstAll is both bits.
      /// </summary>
      DstOff  = 0,   // 出さない
      DstAcad = (1 << 0),   // アカドコンソール
      DstFile = (1 << 1),   // ファイル
      DstAll  = (DstAcad | DstFile)   // 全部
   }

   // ****** デバッグレベル列挙 ******
   internal enum VallelixDebugLv : int
   {
      /// <summary>
      /// Levels are separate bits, so one mask can select several. LvAll sets all three.
      /// </summary>
      LvInfo    = (1 << 0),   // 情報
      LvWarning = (1 << 1),   // 警告
      LvError   = (1 << 2),   // エラー
      LvAll     = (LvInfo | LvWarning | LvError)   // 全て
   }

   // ****** レジストリキー名列挙 ******
   internal enum VallelixRegKey : int
   {
      Rkey_ClassesRoot,   // HKEY_CLASSES_ROOT
      Rkey_CurrentConfig,   // HKEY_CURRENT_CONFIG
      Rkey_CurrentUser,   // HKEY_CURRENT_USER
      Rkey_LocalMachine,   // HKEY_LOCAL_MACHINE
      Rkey_PerformanceData,   // HKEY_PERFORMANCE_DATA
      Rkey_Users   // HKEY_USERS
   }
}
