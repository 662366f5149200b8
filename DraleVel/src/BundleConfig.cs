/*
 * Declares the script and style bundles that the views request, in two groups: the legacy layout
 * set and the new layout set. RegisterBundles stores the collection in a static field, and both
 * layout methods add to it through that field, so they can run only after RegisterBundles has
 * assigned it. Views render each bundle by its virtual path. Within a bundle, files are
 * concatenated in the listed order, so libraries must come before the plugins and scripts that
 * depend on them.
 */
using System.Web;
using System.Web.Optimization;

namespace DraleVel
{
    public static class BundleConfig
    {
        /// <summary>
        /// Stays null until RegisterBundles assigns it; calling LayoutLegado or LayoutNovo before
        /// then would throw.
        /// </summary>
        private static BundleCollection _bundles;

        public static void RegisterBundles(BundleCollection bundles)
        {
            _bundles = bundles;

            LayoutLegado();
            LayoutNovo();

            // Turns on bundling and minification even when the site is compiled in debug mode, so
            // pages always get the combined, minified files.
            BundleTable.EnableOptimizations = true;
        }

        private static void LayoutLegado()
		{
            // Legacy script bundle built on jQuery 1.8.2, which is listed first because the jQuery
            // UI, validation and mask plugins after it extend it.
            _bundles.Add(new ScriptBundle("~/bundles/layout").Include(
                "~/Scripts/jquery-1.8.2.min.js",
                "~/Scripts/privatra-util-helpers.js",
                "~/Scripts/jquery-ui-1.8.22.custom.min.js",
                "~/Scripts/jquery.validate.min.js",
                "~/Scripts/messages_ptbr.js",
                "~/Scripts/methods_pt.js",
                "~/Scripts/jquery.maskMoney.js",
                "~/Scripts/jquery.meio.mask.min.js",
                "~/Scripts/jquery.ui.datepicker-pt-BR.js",
                "~/Scripts/jquery-privatra-util.js",
                "~/Scripts/jquery-privatra-mask.js",
                "~/Scripts/jquery-privatra-validation.js",
                "~/Scripts/pt-BR.js",
                "~/Scripts/jquery-rural.js",
                "~/Scripts/jquery-colorpicker.js",
                "~/Scripts/moment.js",
                "~/Scripts/linq.min.js",
                "~/Scripts/smoke/smoke.js",
                "~/Scripts/smoke/pt_br.min.js"));

            // A separate legacy bundle of layout and shared module scripts, rendered apart from
            // the main layout bundle.
            _bundles.Add(new ScriptBundle("~/bundles/angular-privatra").Include(
				"~/Scripts/master/layout.js",
				"~/Scripts/Modulos/formatacao.js",
				"~/Scripts/Modulos/geral.js"
			));

			// Default legacy stylesheet bundle; where rules conflict, later files override earlier
			// ones, so this order decides which style wins.
			_bundles.Add(new StyleBundle("~/Content/css/layout").Include(
                "~/Content/Css/general.css",
                "~/Content/Css/font.css",
                "~/Content/Css/errors.css",
                "~/Content/Css/arrows.css",
                "~/Content/Css/button.css",
                "~/Content/Css/pagination.css",
                "~/Content/Css/style.css",
                "~/Content/Css/header.css",
                "~/Content/Css/ui-edit.css",
                "~/Content/Css/button.css",
                "~/Content/Css/proposta.status.css",
                "~/Content/smoothness/jquery-ui-1.8.22.custom.css",
                "~/Content/Css/colorpicker.css",
                "~/Content/Css/display-message.css",
                "~/Content/smoke/smoke.css"));

            // Proposal-page variant: the jQuery UI theme comes first so the site's own CSS can
            // override it, and style.in.css and proposta.css take the place of style.css.
            _bundles.Add(new StyleBundle("~/Content/css/layout-proposta").Include(
                "~/Content/smoothness/jquery-ui-1.8.22.custom.css",
                "~/Content/Css/general.css",
                "~/Content/Css/font.css",
                "~/Content/Css/errors.css",
                "~/Content/Css/arrows.css",
                "~/Content/Css/pagination.css",
                "~/Content/Css/style.in.css",
                "~/Content/Css/pagination.css",
                "~/Content/Css/header.css",
                "~/Content/Css/ui-edit.css",
                "~/Content/Css/button.css",
                "~/Content/Css/proposta.css",
                "~/Content/Css/proposta.status.css",
                "~/Content/Css/colorpicker.css",
                "~/Content/smoke/smoke.css"));

            // Internal-page variant; here the jQuery UI theme is listed last, so it wins over
            // earlier rules of equal specificity.
            _bundles.Add(new StyleBundle("~/Content/css/layout-interno").Include(
                 "~/Content/Css/general.css",
                 "~/Content/Css/font.css",
                 "~/Content/Css/errors.css",
                 "~/Content/Css/arrows.css",
                 "~/Content/Css/pagination.css",
                 "~/Content/Css/style.in.css",
                 "~/Content/Css/pagination.css",
                 "~/Content/Css/header.css",
                 "~/Content/Css/ui-edit.css",
                 "~/Content/Css/arrows.css",
                 "~/Content/Css/font.css",
                 "~/Content/Css/button.css",
                 "~/Content/Css/proposta.css",
                 "~/Content/Css/proposta.status.css",
                 "~/Content/smoothness/jquery-ui-1.8.22.custom.css"

                 ));

		}

        /// <summary>
        /// Adds the bundles for the newer layout, built on jQuery 3.6.0, Bootstrap and AngularJS,
        /// without touching the legacy bundles.
        /// </summary>
        private static void LayoutNovo()
		{
			_bundles.Add(new StyleBundle("~/Content/css/novo").Include(
				"~/css/themes/base/jquery-ui.css",
				"~/css/themes/base/jquery-ui.theme.css",
				"~/lib/bootstrap/css/bootstrap.min.css",
				"~/lib/smoke/css/smoke.css",
				"~/css/util/angular.helpers.css",	
				"~/css/default.css",							
				"~/css/font-awesome.min.css",
				"~/lib/froala/css/froala_editor.css",
				"~/lib/froala/css/froala_style.css"
			));

			// Load order matters here. jQuery and jQuery UI come first, then their plugins.
			// AngularJS precedes angular-sanitize, the locale, ngMask, ui-bootstrap and
			// angular-froala, which register on it, and the app's helpers and modules follow.
			// popper.min.js precedes bootstrap.js because Bootstrap's dropdowns and tooltips use
			// it.
			_bundles.Add(new ScriptBundle("~/Bundles/js/novo").Include(
				"~/lib/jquery/jquery-3.6.0.min.js",	
				"~/lib/jquery-ui/jquery-ui.js",
				"~/lib/jquery-ui/jquery.ui.datepicker-pt-BR.js",
				"~/lib/jquery-validate/jquery.moneymask.js",
				"~/lib/jquery-validate/jquery.validate.js",
				"~/lib/jquery-validate/messages_ptbr.js",
				"~/lib/jquery-validate/methods_pt.js",
				
				"~/lib/froala/js/froala_editor.min.js",
				"~/lib/froala/js/plugins/link.min.js",
				"~/lib/froala/js/languages/pt_br.js",

				"~/js/Comum/validator.js",
				"~/js/util/helpers.js",
				"~/js/util/datetime.js",
		
				"~/lib/moment/moment-with-locales.min.js",
				"~/lib/angularjs/angular.js",
				"~/lib/angularjs/angular-sanitize.min.js",
				"~/lib/angularjs/angular-locale_pt-br.js",
				"~/lib/angularjs/ngMask.js",				
				"~/lib/angular-ui/ui-bootstrap-tpls-3.0.6.min.js",
				
				"~/lib/froala/js/angular-froala.js",
				"~/lib/linq-js/linq.min.js",

				"~/js/util/angular.helpers.js",				
				"~/js/Comum/app.js",
				"~/js/Comum/module.js",
				
				"~/lib/bootstrap/js/popper.min.js",
				"~/lib/bootstrap/js/bootstrap.js",
				"~/lib/smoke/js/smoke.js",
				"~/lib/smoke/js/pt_br.min.js"
			));
		}
	}
}
