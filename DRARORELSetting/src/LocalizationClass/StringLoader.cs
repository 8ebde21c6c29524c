/*
 * Looks up localized strings by key through one ResourceManager tied to the StringResource
 * resources embedded in this assembly, created with each StringLoader instance.
 */
using System.Resources;

namespace DRAROREL_Setting.LocalizationClass
{
    // 文字ローダクラス
    // 文字ローダは、アプリケーションリソース（StringResource.resx）から文字列を読み込むクラスです。
    internal class StringLoader
    {
        // 文字リソースのマネージャ
        private ResourceManager m_resourceManager = new ResourceManager(
            "DRAROREL_Setting.LocalizationClass.StringResource", typeof(StringLoader).Assembly);

        // 指定されたキーの文字列を返却するメソッド（見つからない場合は null）
        public string GetString(string key)
        {
            return m_resourceManager.GetString(key);
        }
    }
}
