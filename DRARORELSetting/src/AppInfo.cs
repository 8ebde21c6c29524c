using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DRAROREL_Setting
{
    //データ情報構造体
    public class StructAppInfo
    {
        /// <summary>
        /// These are public fields on a class, so every holder of a reference sees the same values.
        /// Assigning an instance to another variable does not copy it.
        /// </summary>
        public string   strAppId;                   //アプリケーションＩＤ
        public string   strAppPath;                 //アプリケーションパス名
        public string   strAppName;                 //アプリケーション名
        public string   strWorkDirectory;           //アプリケーション作業格納パス
        public string   strOptionStart;             //アプリケーション起動オプション
        public string   strOptionEnd;               //アプリケーション終了オプション
        public string   strIconFile;                //アプリケーションアイコンファイル名
        public int      iIconID;                    //アイコンＩＤ
        public int      iIconFlag;                  //アイコンフラグ
        public int      iIconNo;                    //アイコン番号
        public int      iHideFlag;                  //ランチャー表示フラグ
        public string   strAppDefineName;           //アプリケーション名の定義
        /// <summary>
        /// The &lt; and &gt; operators compare on this value alone. An order of 0 is placed before
        /// every other order, including negative ones.
        /// </summary>
        public int      iAppShowOrder;              //アプリケーションの表示順番号
        public Boolean  bUpdateFlag;                //登録・更新フラグ
        public Boolean  bDeleteFlag;                //削除フラグ
        public int      iAppFrom;                   //アプリケーションソート
        public Bitmap   smallIcon;                  //小アイコンイメージ
        public Bitmap   bigIcon;                    //大アイコンイメージ
        public string   strExplanation;             //説明
        public string strRegInfoPath;               //レジストリチェック用パス(アプリ）
        public string strRegInfoKey;                //レジストリチェック用キー(アプリ）
        public string strRegAppNamePath;            //レジストリチェック用パス(アプリ名）
        public string strRegAppNameKey;             //レジストリチェック用キー(アプリ名）

        //クラスの<演算子
        public static Boolean operator <(
                    StructAppInfo AppOne, StructAppInfo AppTwo)
        {
            // C# requires < and > to be declared as a pair, so a change to one needs the matching
            // change to the other. A zero order on the left always compares as less, even against
            // another zero: 0 < 0 is true, but 3 < 3 is false.
            if (AppOne.iAppShowOrder == 0)
            {
                return (true);
            }
            // Both operands must be non-null, because both are read here. Example: 5 < 2 is false,
            // 2 < 5 is true, and 5 < 0 and -1 < 0 are false.
            if (AppTwo.iAppShowOrder == 0)
            {
                return (false);
            }
            if (AppOne.iAppShowOrder > AppTwo.iAppShowOrder)
            {
                return (false);
            }
            if (AppOne.iAppShowOrder < AppTwo.iAppShowOrder)
            {
                return (true);
            }
            if (AppOne.iAppShowOrder == AppTwo.iAppShowOrder)
            {
                return (false);
            }
            return (true);
        }

        //クラスの>演算子
        public static Boolean operator >(
                    StructAppInfo AppOne, StructAppInfo AppTwo)
        {
            // A zero order on the left is never greater: 0 > 5 is false, while 5 > 0 and -1 > 0
            // are true. Equal non-zero orders give false both ways.
            if (AppOne.iAppShowOrder == 0)
            {
                return (false);
            }
            if (AppTwo.iAppShowOrder == 0)
            {
                return (true);
            }
            if (AppOne.iAppShowOrder > AppTwo.iAppShowOrder)
            {
                return (true);
            }
            if (AppOne.iAppShowOrder < AppTwo.iAppShowOrder)
            {
                return (false);
            }
            if (AppOne.iAppShowOrder == AppTwo.iAppShowOrder)
            {
                return (false);
            }
            return (true);
        }
    }

    //追加情報構造体
    public class StructAppDetailInfo
    {
        public int iInfoCount;
        public List<string> vInfoList;
    }

}
