/*
 * Adds a print button to the AutoCAD ribbon and removes it again. Initialize adds the button at
 * once when the ribbon exists; otherwise it waits for an Idle event on which the ribbon is
 * available. add puts the panel on the AutoCAD tab found by AcadPlugInTabId when that tab exists,
 * or else on a tab of its own, and records which case applied in RbnIndex. remove uses that record
 * to take away only a tab this class created. Clicking the button sends the PDF command string to
 * the active document.
 */
using System;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Ribbon;
using RibbonControl = Autodesk.Windows.RibbonControl;
using System.Windows.Controls;
using System.Collections.Generic;


namespace ElroNex
{
   /****************************************************************************
   * ＡｕｔｏＣＡＤ２０１０以降のリボンメニュー表示クラス
   ****************************************************************************/
   internal class VallelixSubRibbonMenuAF2010 : VallelixSuperRibbonMenu
   {
      /// <summary>
      /// -1 means the panel went onto this class's own tab; 0 or more is the position of the
      /// AutoCAD tab that was used.
      /// </summary>
      private short RbnIndex = -1;   // AutoCAD本体リボンメニューのインデックス

      private RibbonTab RbnTab;  // リボンメニューのタブ
      private RibbonPanel RbnPnl;   // リボンメニューのパネル

      /****************************************************
      * コンストラクタ
      ****************************************************/
      internal VallelixSubRibbonMenuAF2010()
      {
         RbnTab = new RibbonTab();
         RbnPnl = new RibbonPanel();
      }


      /****************************************************
      * 初期化
      ****************************************************/
      internal void Initialize()
      {
         if (Autodesk.Windows.ComponentManager.Ribbon != null)
         {
            add();
            return;
         }

         // コンポーネントマネージャからリボンの参照が取れない場合
         // アイドル時に参照を取得して表示
         Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += new EventHandler(OnIdle);
      }


      /****************************************************
      * 後処理
      ****************************************************/
      internal void Terminate()
      {
         // メニュー削除
         remove();
      }


      /****************************************************
      * アイドル待ち終了
      ****************************************************/
      // 参照を取得して、メニューを追加
      private void OnIdle(object sender, EventArgs e)
      {
         if (Autodesk.Windows.ComponentManager.Ribbon != null)
         {
            // Unsubscribing before add means the idle path adds the menu only once, although Idle
            // fires again and again.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= new EventHandler(OnIdle);

            //メニュー追加
            add();
         }
      }

      /****************************************************
      * メニューを追加
      ****************************************************/
      private void add()
      {
         try
         {
            // AutoCAD終了時にメニューを削除するので
            if (IsAdded == false)
            {
               // ボタン生成
               var ButtonItem = new RibbonButton();
               ButtonItem.Text = VallelixLocalize.GetResourceString(VallelixResources.PrintPrev);
               ButtonItem.ShowText = true;
               ButtonItem.ShowImage = true;
               ButtonItem.Image = VallelixResources.GetImage(VallelixResources.GetIcon(false).ToBitmap());  // 16*16ドットのボタンアイコンをセット
               ButtonItem.LargeImage = VallelixResources.GetImage(VallelixResources.GetIcon(true).ToBitmap());  // 32*32ドットのボタンアイコンをセット
               ButtonItem.Orientation = System.Windows.Controls.Orientation.Vertical; // アイコン上、テキスト下
               ButtonItem.Size = RibbonItemSize.Large;
               ButtonItem.Description = VallelixLocalize.GetResourceString(VallelixResources.Tip);
               // The handler runs the command by name instead of calling the export code directly.
               ButtonItem.CommandHandler = new RibbonCommandHandler();

               // リボンパネル生成
               var rps = new RibbonPanelSource();
               rps.Title = VallelixLocalize.GetResourceString(VallelixResources.Panel);
               rps.Items.Add(ButtonItem);

               RbnPnl = new RibbonPanel();
               RbnPnl.Source = rps;

               // リボンタブ生成
               RibbonControl EditRibbon = ComponentManager.Ribbon;
               // GetPlugInTabIndex searches the control of the ribbon palette set, while the own
               // tab is added through ComponentManager.Ribbon.
               RbnIndex = GetPlugInTabIndex(AcadPlugInTabId);
               // With the AutoCAD tab found, RbnTab is replaced by that tab, and the panel joins
               // its existing panels.
               if (RbnIndex >= 0)
               {   // ＡｕｔｏＣＡＤのリボンを正常に読み込んでいた場合はタブを取得できるので
                  // ＡｕｔｏＣＡＤのリボンに追加的に表示
                  RbnTab = EditRibbon.Tabs[RbnIndex];
               }
               else
               {
                  // ＡｕｔｏＣＡＤのリボンを読み込んでいなかった場合は独自リボンを生成して表示
                  RbnTab.Title = VallelixLocalize.GetResourceString(VallelixResources.Tab);
                  RbnTab.Id = VallelixTabId;
                  EditRibbon.Tabs.Add(RbnTab);
               }
               RbnTab.Panels.Add(RbnPnl);

               // IsAdded blocks a second add. After a failure it stays false, and a fatal-error
               // message is shown.
               IsAdded = true;
            }
         }
         catch (System.Exception)
         {
            VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));

         }
      }


      /****************************************************
      * メニューを削除
      ****************************************************/
      private void remove()
      {
         try
         {
            // 独自リボンを生成していた時の削除処理
            if (this.IsAdded && RbnIndex < 0)
            {
               // When the panel was put on the AutoCAD tab, nothing is removed, and IsAdded stays
               // true.
               ComponentManager.Ribbon.Tabs.Remove(RbnTab);
               IsAdded = false;
            }
         }
         catch (System.Exception)
         {
            VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));

         }
      }


      /****************************************************
      * リボンボタンイベント処理のハンドラークラス
      ****************************************************/
      public class RibbonCommandHandler : ICommand
      {
         /****************************************************
         * 実行可否
         ****************************************************/
         public bool CanExecute(Object parameter)
         {
            return true;
         }

         public event EventHandler CanExecuteChanged;

         /****************************************************
         * 実行
         ****************************************************/
         public void Execute(Object sender)
         {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // リボンボタンをクリックしたら、送られてくるオブジェクトのタイプで判定
            if (sender is RibbonButton)
            {
               // The trailing space acts as Enter, so the command runs through the command line of
               // the active document. Senders other than a ribbon button are ignored.
               doc.SendStringToExecute(VallelixSubOutputPDF.OutputPDFCommand + " ", true, false, false);
            }
         }
      }
   }
}
