/*
 * Wraps the shared string provider: the constructor fetches the single instance from GetInstance,
 * and GetStringProvider hands that same instance back.
 */
namespace DRAROREL_Setting.LocalizationClass
{
    // 文字プロバイダ生成クラス
    // 文字プロバイダ生成クラスは、文字プロバイダを生成するクラスです。
    internal class StringProviderCreater
    {
        private StringProvider m_stringProvider;

        // 文字プロバイダ生成クラスのコンストラクタ
        public StringProviderCreater()
        {
            // 文字プロバイダクラスのインスタンスを生成
            m_stringProvider = StringProvider.GetInstance();
        }

        // 文字プロバイダを返却するメソッド
        public StringProvider GetStringProvider()
        {
            // Every creater returns the same shared instance.
            return m_stringProvider;
        }
    }
}
