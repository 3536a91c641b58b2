/*
 * Gives typed access to this assembly's embedded resources. The ResourceManager getter builds one
 * manager on first read and caches it in a static field. Culture only stores and returns a culture
 * value kept beside it.
 */
namespace LabelDesigning.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        /// <summary>
        /// Null until ResourceManager is first read; that read fills it, and every later read
        /// returns the same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager _resMgr;
        /// <summary>
        /// Null unless Culture is assigned.
        /// </summary>
        private static global::System.Globalization.CultureInfo _resCulture;

        // 既定で取り出されるクラスのメンバーです。 
        internal Resources() { }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null check runs on every read, but a manager is only created while the field
                // is still empty.
                if (object.ReferenceEquals(_resMgr, null)) {
                    // The base name must match the qualified name of the embedded resource, so
                    // renaming the namespace or resource file means updating this string.
                    _resMgr = new global::System.Resources.ResourceManager("LabelDesigning.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resMgr;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture をオーバーライドします (
        ///   すべてのリソースの参照に対して、このクラスを使用して、厳密
        ///   型指定された型をオーバーライドします)。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resCulture;
            }
            set {
                _resCulture = value;
            }
        }
    }
}
