/*
 * Keeps the StringProvider reference from GetInstance at construction and hands that same
 * reference back from GetStringProvider.
 */
using DRAROREL_Setting.LocalizationClass;

namespace PrilaFen.LocalizationClass
{
    class StringProviderCreater
    {
        StringProvider m_stringProvider;

        public StringProviderCreater()
        {
            m_stringProvider = StringProvider.GetInstance();
        }

        public StringProvider GetStringProvider()
        {
            return m_stringProvider;
        }
    }
}
