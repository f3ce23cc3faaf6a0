using System.Windows.Forms;
using System.Xml.Serialization;
using Evdevio.Config;
using Evdevio.Util;

namespace Evdevio.Wizard
{
    /// <summary>
    /// 各パネルのインサータインターフェイス
    /// </summary>
    public interface IConfigWizard
    {
        /// <summary>
        /// 設定が完了したかどうか
        /// </summary>
        /// <returns>完了（true）</returns>
        bool IsCompleted();

        /// <summary>
        /// 初期処理
        /// </summary>
        /// <param name="propertiesHolder">ウィザードと共有するデータクラス</param>
        void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting);
    }

    /// <summary>
    /// ウィザード制御インターフェイス
    /// </summary>
    public interface IWizardManager
    {
        /// <summary>
        /// 処理終了後の状態を一旦取得する
        /// </summary>
        /// <param name="hnServiceConfig">各サービスに紐づけられた設定ファイル</param>
        void SetOk(HNServiceConfig hnServiceConfig);
    }

    /// <summary>
    /// Steps of the setup wizard. No member has an explicit value, so each takes its position in
    /// the list: INTRO is 0, FINAL is 6, UB_INTRO is 7 and UB_PB_SET_PW is 13. Adding or moving a
    /// member shifts the number of every member after it, which changes any step kept or compared
    /// as an integer. Add new steps at the end to keep existing numbers.
    /// </summary>
    public enum WizardStep
    {
        /// <summary>
        /// 初期画面
        /// </summary>
        INTRO,
        /// <summary>
        /// ユーザー認証
        /// </summary>
        AUTH,
        /// <summary>
        /// サービス情報
        /// </summary>
        SVC_INFO,
        /// <summary>
        /// サービス選択
        /// </summary>
        SELECT_SVC,
        /// <summary>
        /// プリンター設定
        /// </summary>
        SET_PRINT,
        /// <summary>
        /// PC情報取得設定
        /// </summary>
        SET_DATAPC,
        /// <summary>
        /// 完了
        /// </summary>
        FINAL,

        /// <summary>
        /// UB利用者登録画面
        /// </summary>
        UB_INTRO,
        /// <summary>
        /// UB利用者認証
        /// </summary>
        UB_AUTH,
        /// <summary>
        /// UB契約者情報照会
        /// </summary>
        UB_SUBS_INFO,
        /// <summary>
        /// UB患者基稿登録
        /// </summary>
        UB_PB_JOIN,
        /// <summary>
        /// UB患者基稿登録完了
        /// </summary>
        UB_PB_JOIN_CONFIRM,
        /// <summary>
        /// 封筒印刷帳票出力オプション
        /// </summary>
        SET_ENVL_FORM,
        /// <summary>
        /// パスワードの設定
        /// </summary>
        UB_PB_SET_PW
    }
}
