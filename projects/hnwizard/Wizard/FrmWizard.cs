using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Config;

namespace Evdevio.Wizard
{
    /// <summary>
    /// The concrete setup wizard. ConfigureWizard fills UcWizardContols for one of two flows and
    /// InitControls (base) shows the first page:
    ///   pharmacy: INTRO, AUTH, SVC_INFO, SELECT_SVC, SET_PRINT, SET_DATAPC, FINAL
    ///   partner : UB_INTRO, UB_AUTH, UB_SUBS_INFO, then a tail chosen by ReConfigureWizard, which the
    ///             base calls when leaving UB_AUTH with holder.AlreadyJoinedFlag:
    ///               not joined: UB_PB_JOIN, UB_PB_JOIN_CONFIRM, SELECT_SVC, SET_PRINT, SET_ENVL_FORM, SET_DATAPC, FINAL
    ///               joined    : UB_PB_SET_PW, SELECT_SVC, SET_PRINT, SET_ENVL_FORM, SET_DATAPC, FINAL
    /// Until UB_AUTH the side menu shows the not-joined tail. SET_ENVL_FORM comes after SELECT_SVC
    /// because it reads AvailableServices. The partner flow runs with a "/ub" (or "-ub",
    /// "/norlador") argument or when the saved configuration belongs to a partner customer.
    /// </summary>
    public class FrmWizard : FrmWizardBase
    {
        private static new readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(FrmWizard));

        /// <summary>Pages before the flag-dependent tail of the partner flow.</summary>
        private const int PARTNER_HEAD_COUNT = 3;

        private readonly bool isPartnerFlow;
        /// <summary>One instance per step, so a rebuilt tail keeps what the user already entered.</summary>
        private readonly Dictionary<WizardStep, UcWizardBase> pages = new Dictionary<WizardStep, UcWizardBase>();
        /// <summary>Holder the current tail was built for.</summary>
        private InterimPropertiesHolder configuredHolder;

        public FrmWizard() : this(IsPartnerFlowRequested(Environment.GetCommandLineArgs()))
        {
        }

        public FrmWizard(bool isPartnerFlow)
        {
            this.isPartnerFlow = isPartnerFlow;
            // PreFilterMessage P/Invokes user32.dll (ReleaseCapture/SendMessage) to drag the
            // borderless window; Mono has no user32, so the first click on the title area would
            // throw. Without the filter the window simply cannot be dragged there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Application.RemoveMessageFilter(this);
            }
            ConfigureWizard();
            InitControls();
            _logger.Info("설정 마법사 시작 - {0}", isPartnerFlow ? "제휴사 흐름" : "약국 흐름");
        }

        public static bool IsPartnerFlowRequested(string[] args)
        {
            if (args.Skip(1).Any(a => new[] { "ub", "norlador" }.Contains(a.TrimStart('/', '-').ToLowerInvariant())))
            {
                return true;
            }
            HNSubscriptionInfo saved = HNConfigManager.Instance.IsConfigReady ? HNConfigManager.Instance.GetSubscriptionInfo() : null;
            return saved != null && saved.IsNorladorCustomer;
        }

        protected override void ConfigureWizard()
        {
            UcWizardContols = isPartnerFlow
                ? Pages(WizardStep.UB_INTRO, WizardStep.UB_AUTH, WizardStep.UB_SUBS_INFO).Concat(PartnerTail(false)).ToArray()
                : Pages(WizardStep.INTRO, WizardStep.AUTH, WizardStep.SVC_INFO, WizardStep.SELECT_SVC,
                        WizardStep.SET_PRINT, WizardStep.SET_DATAPC, WizardStep.FINAL);
        }

        /// <summary>
        /// Replaces everything after UB_SUBS_INFO. The base adds the pages from PARTNER_HEAD_COUNT
        /// to the container and redraws the menu from there; pages of the other tail are taken out
        /// of the container so only this flow's pages remain.
        /// </summary>
        protected override void ReConfigureWizard(bool isJoined)
        {
            if (configuredHolder != null)
            {
                // Another pharmacy was authenticated after going back. These two pages keep IsSet
                // (and the envelope list of the old service id) across Ready, so they start fresh.
                DropPage(WizardStep.UB_PB_SET_PW);
                DropPage(WizardStep.SET_ENVL_FORM);
            }
            UcWizardBase[] tail = PartnerTail(isJoined);
            foreach (UcWizardBase old in UcWizardContols.Skip(PARTNER_HEAD_COUNT).Where(p => !tail.Contains(p)))
            {
                if (old.Parent != null) old.Parent.Controls.Remove(old);
            }
            UcWizardContols = UcWizardContols.Take(PARTNER_HEAD_COUNT).Concat(tail).ToArray();
            SetWizardControls(UcWizardContols, PARTNER_HEAD_COUNT);
            configuredHolder = UcWizardContols[ActiveWizardControlInd].PropertiesHolder;
            _logger.Info("제휴사 흐름 재구성 - 회원가입 여부 {0}, 단계 수 {1}", isJoined, UcWizardContols.Length);
        }

        /// <summary>
        /// The base reconfigures only on the first pass through UB_AUTH. A new authentication after
        /// going back gives a new holder, whose joined flag may need the other tail.
        /// </summary>
        protected override void MoveNext()
        {
            UcWizardBase active = UcWizardContols[ActiveWizardControlInd];
            if (IsReconfigured && active.WizardStep == WizardStep.UB_AUTH && !ReferenceEquals(active.PropertiesHolder, configuredHolder))
            {
                IsReconfigured = false;
            }
            base.MoveNext();
        }

        private UcWizardBase[] PartnerTail(bool isJoined)
        {
            return isJoined
                ? Pages(WizardStep.UB_PB_SET_PW, WizardStep.SELECT_SVC, WizardStep.SET_PRINT,
                        WizardStep.SET_ENVL_FORM, WizardStep.SET_DATAPC, WizardStep.FINAL)
                : Pages(WizardStep.UB_PB_JOIN, WizardStep.UB_PB_JOIN_CONFIRM, WizardStep.SELECT_SVC,
                        WizardStep.SET_PRINT, WizardStep.SET_ENVL_FORM, WizardStep.SET_DATAPC, WizardStep.FINAL);
        }

        private UcWizardBase[] Pages(params WizardStep[] steps)
        {
            return steps.Select(Page).ToArray();
        }

        private UcWizardBase Page(WizardStep step)
        {
            UcWizardBase page;
            if (!pages.TryGetValue(step, out page))
            {
                page = CreatePage(step);
                pages[step] = page;
            }
            return page;
        }

        private void DropPage(WizardStep step)
        {
            UcWizardBase page;
            if (pages.TryGetValue(step, out page))
            {
                pages.Remove(step);
                if (page.Parent != null) page.Parent.Controls.Remove(page);
                page.Dispose();
            }
        }

        private static UcWizardBase CreatePage(WizardStep step)
        {
            switch (step)
            {
                case WizardStep.INTRO: return new UcWizardIntro();
                case WizardStep.AUTH: return new UcWizardAuth();
                case WizardStep.SVC_INFO: return new UcWizardSvcInfo();
                case WizardStep.SELECT_SVC: return new UcWizardSelecting();
                case WizardStep.SET_PRINT: return new UcWizardPrint();
                case WizardStep.SET_DATAPC: return new UcWizardDataPc();
                case WizardStep.FINAL: return new UcWizardFinal();
                case WizardStep.UB_INTRO: return new UcWizardNorladorIntro();
                case WizardStep.UB_AUTH: return new UcWizardNorladorAuth();
                case WizardStep.UB_SUBS_INFO: return new UcWizardNorladorSubsInfo();
                case WizardStep.UB_PB_JOIN: return new UcWizardPbJoin();
                case WizardStep.UB_PB_JOIN_CONFIRM: return new UcWizardPbJoinConfirm();
                case WizardStep.SET_ENVL_FORM: return new UcWizardEnvlForm();
                case WizardStep.UB_PB_SET_PW: return new UcWizardPasswordSetting();
                default: throw new ArgumentOutOfRangeException("step", step, null);
            }
        }
    }
}
