/*
 * Holds one launcher entry as public fields with no logic or initial values, so strings start null
 * and numbers start at 0 until filled. Icons use the WPF BitmapSource type, unlike a GDI Bitmap.
 */
using System.Windows.Media.Imaging;

namespace PrilaFen
{
    //データ情報構造体（ランチャー用：アイコンは WPF の BitmapSource）
    public class StructAppInfo
    {
        public string strAppId;                     //アプリケーションＩＤ
        public string strAppPath;                   //アプリケーションパス名
        public string strAppName;                   //アプリケーション名
        public string strWorkDirectory;             //アプリケーション作業格納パス
        public string strOptionStart;               //アプリケーション起動オプション
        public string strOptionEnd;                 //アプリケーション終了オプション
        public string strIconFile;                  //アプリケーションアイコンファイル名
        public int iIconID;                         //アイコンＩＤ
        public int iIconFlag;                       //アイコンフラグ
        public int iIconNo;                         //アイコン番号
        public int iHideFlag;                       //ランチャー表示フラグ
        public string strAppDefineName;             //アプリケーション名の定義
        public int iAppShowOrder;                   //アプリケーションの表示順番号
        public int iAppFrom;                        //アプリケーションソート
        /// <summary>
        /// Both icons stay null unless assigned, so code drawing them must allow for that.
        /// </summary>
        public BitmapSource smallIcon;              //小アイコンイメージ
        public BitmapSource bigIcon;                //大アイコンイメージ
        public string strExplanation;               //説明
        public string strRegInfoPath;               //レジストリチェック用パス(アプリ）
        public string strRegInfoKey;                //レジストリチェック用キー(アプリ）
        public string strRegAppNamePath;            //レジストリチェック用パス(アプリ名）
        public string strRegAppNameKey;             //レジストリチェック用キー(アプリ名）
    }
}
