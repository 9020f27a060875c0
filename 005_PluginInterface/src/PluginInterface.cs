/*
 * Declares the contract between a host and its plugins: a class attribute that carries a display
 * name, a plugin interface with host access, initialization and disposal, and a UI variant whose
 * delegate returns a dictionary of values keyed by an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PluginInterface
{
    // プラグインの表示名を設定する属性
    [AttributeUsage(System.AttributeTargets.Class)]
    public class PluginDisplayNameAttribute : System.Attribute
    {
        /// <summary>
        /// The setter is private, so only the constructor assigns it, and the value is stored
        /// unchecked, including null.
        /// </summary>
        public String DisplayName { get; private set; }
        public PluginDisplayNameAttribute(String displayName)
        {
            DisplayName = displayName;
        }

    }

    // プラグインインターフェース
    public interface IPlugin
    {

        // ホスト
        IPluginHost Host { get; set; }

        // 表示名
        String DisplayName { get; }

        // プラグインの初期化
        void Initialize(IPluginHost pluginHost);

        // プラグインの破棄
        void DisposePlugin();
    }

    // プラグインホスト
    public interface IPluginHost
    {
        // プラグインに値を送る
        void Callback();

    }

    // UIプラグインインターフェース
    // IPluginを継承
    public interface IUIPlugin : IPlugin
    {
        // 子ウインドウを表示
        void show();

        /// <summary>
        /// The delegate receives the sending plugin along with its values, so one handler can serve
        /// several plugins.
        /// </summary>
        UIValueReturnCallback UICallback { get; set; }
    }

    //UIプラグインから値を返却するコールバック
    public delegate void UIValueReturnCallback(IPlugin plugin, IDictionary<PluginParamIndex,Object> param);

    //パラメータインデクス
    [Serializable]
    public enum PluginParamIndex
    {
        /// <summary>
        /// The members get implicit values 0 and 1, so reordering them changes the values they
        /// stand for.
        /// </summary>
        ServerName,
        Time
    }
}
