/*
 * Renders the documentation site's shared page frame with a RenderTreeBuilder. The frame has a
 * sticky desktop sidebar of categories and their pages, a header with desktop and mobile search
 * boxes, the routed page Body, a help section and a footer. All site text and links come from the
 * injected DocumentationService, which OnInitializedAsync loads from "docs/". The sidebar title,
 * product, category list and Body are emitted only once the service reports Ready, while the
 * mobile header, help section and footer read Site directly. Both search forms bind to one shared
 * DocumentationSearch, and submitting either calls Search, which navigates to the search route
 * with the URL-encoded query.
 */
using Medulla.Documentation.Client.Components;
using Medulla.Documentation.Client.Models;
using Medulla.Documentation.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Web;

namespace Medulla.Documentation.Client.Shared;

/// <summary>
/// Layout placed around routed pages; the page itself arrives through LayoutComponentBase.Body and
/// is inserted inside the main column after the header.
/// </summary>
public class MainLayout : LayoutComponentBase
{
    /// <summary>
    /// Name-only attribute added to each element this component opens and written inline into every
    /// markup string, so that style rules scoped to this component match them; the Logo and
    /// InputText components do not receive it.
    /// </summary>
    private const string Scope = "b-7ibol8e88g";

    /// <summary>
    /// Shared by the three logo svg elements (sidebar, mobile header, footer), each of which hosts
    /// the Logo component as its only child.
    /// </summary>
    private const string LogoViewBox = "0 0 174.17 167.77";

    /// <summary>
    /// Set as xmlns on each logo svg element so its child content is treated as SVG.
    /// </summary>
    private const string SvgNamespace = "http://www.w3.org/2000/svg";

    /// <summary>
    /// Raw markup inserted with AddMarkupContent, so the renderer treats it as one opaque block
    /// rather than diffing its elements; the scope marker is written inside it because AddAttribute
    /// cannot reach elements within a markup string.
    /// </summary>
    private const string CategoryChevronMarkup =
        "<span style=\"margin-top: 7px;\" class=\"flex-shrink-0 pr-3 color-fg-muted\" b-7ibol8e88g><svg aria-hidden=\"true\" role=\"img\" class=\"opacity-60 rotate-180\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display:inline-block;user-select:none;vertical-align:text-bottom;overflow:visible\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M12.78 6.22a.75.75 0 010 1.06l-4.25 4.25a.75.75 0 01-1.06 0L3.22 7.28a.75.75 0 011.06-1.06L8 9.94l3.72-3.72a.75.75 0 011.06 0z\" b-7ibol8e88g></path></svg></span>";

    /// <summary>
    /// Summary element of the mobile menu's details element: clicking it opens and closes the
    /// dropdown panel that follows it in BuildRenderTree. It holds two icons, the second starting
    /// hidden by its inline display:none.
    /// </summary>
    private const string MenuToggleMarkup =
        "<summary class=\"btn btn-outline\" style=\"background-color: var(--color-bg-default); border-color: var(--color-border-muted);\" b-7ibol8e88g><svg aria-hidden=\"true\" role=\"img\" class=\"octicon octicon-three-bars\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display: inline-block; user-select: none; vertical-align: text-bottom; overflow: visible;\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M1 2.75A.75.75 0 011.75 2h12.5a.75.75 0 110 1.5H1.75A.75.75 0 011 2.75zm0 5A.75.75 0 011.75 7h12.5a.75.75 0 110 1.5H1.75A.75.75 0 011 7.75zM1.75 12a.75.75 0 100 1.5h12.5a.75.75 0 100-1.5H1.75z\" b-7ibol8e88g></path></svg>\n                                <svg aria-hidden=\"true\" role=\"img\" class=\"octicon octicon-x\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display: none; user-select: none; vertical-align: text-bottom; overflow: visible;\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M3.72 3.72a.75.75 0 011.06 0L8 6.94l3.22-3.22a.75.75 0 111.06 1.06L9.06 8l3.22 3.22a.75.75 0 11-1.06 1.06L8 9.06l-3.22 3.22a.75.75 0 01-1.06-1.06L6.94 8 3.72 4.78a.75.75 0 010-1.06z\" b-7ibol8e88g></path></svg></summary>\n                            ";

    /// <summary>
    /// Button content for the contribute link in the help section: an icon followed by its label
    /// text, inserted as one markup block.
    /// </summary>
    private const string ContributeMarkup =
        "<svg aria-hidden=\"true\" role=\"img\" class=\"octicon mr-1\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display:inline-block;user-select:none;vertical-align:text-bottom;overflow:visible\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M4.25 2.5c-1.336 0-2.75 1.164-2.75 3 0 2.15 1.58 4.144 3.365 5.682A20.565 20.565 0 008 13.393a20.561 20.561 0 003.135-2.211C12.92 9.644 14.5 7.650 14.5 5.5c0-1.836-1.414-3-2.750-3-1.373 0-2.609.986-3.029 2.456a.75.75 0 01-1.442 0C6.859 3.486 5.623 2.5 4.25 2.5zM8 14.25l-.345.666-.002-.001-.006-.003-.018-.01a7.643 7.643 0 01-.31-.17 22.075 22.075 0 01-3.434-2.414C2.045 10.731 0 8.350 0 5.5 0 2.836 2.086 1 4.25 1 5.797 1 7.153 1.802 8 3.020 8.847 1.802 10.203 1 11.750 1 13.914 1 16 2.836 16 5.5c0 2.850-2.045 5.231-3.885 6.818a22.08 22.08 0 01-3.744 2.584l-.018.01-.006.003h-.002L8 14.25zm0 0l.345.666a.752.752 0 01-.69 0L8 14.25z\" b-7ibol8e88g></path></svg>\n                            Learn how to contribute\n                        ";

    /// <summary>
    /// Button content for the edit link whose href comes from GetGithubEditLink.
    /// </summary>
    private const string ContributeFixMarkup =
        "<svg aria-hidden=\"true\" role=\"img\" class=\"octicon mr-1\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display:inline-block;user-select:none;vertical-align:text-bottom;overflow:visible\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M7.177 3.073L9.573.677A.25.25 0 0110 .854v4.792a.25.25 0 01-.427.177L7.177 3.427a.25.25 0 010-.354zM3.75 2.5a.75.75 0 100 1.5.75.75 0 000-1.5zm-2.25.75a2.25 2.25 0 113 2.122v5.256a2.251 2.251 0 11-1.5 0V5.372A2.25 2.25 0 011.5 3.25zM11 2.5h-1V4h1a1 1 0 011 1v5.628a2.251 2.251 0 101.5 0V5A2.5 2.5 0 0011 2.5zm1 10.25a.75.75 0 111.5 0 .75.75 0 01-1.5 0zM3.75 12a.75.75 0 100 1.5.75.75 0 000-1.5z\" b-7ibol8e88g></path></svg>\n                        Contribute a fix\n                    ";

    /// <summary>
    /// Button content for the link to the repository's issues page.
    /// </summary>
    private const string CommunityMarkup =
        "<svg aria-hidden=\"true\" role=\"img\" class=\"octicon mr-1\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" fill=\"currentColor\" style=\"display:inline-block;user-select:none;vertical-align:text-bottom;overflow:visible\" b-7ibol8e88g><path fill-rule=\"evenodd\" d=\"M5.5 3.5a2 2 0 100 4 2 2 0 000-4zM2 5.5a3.5 3.5 0 115.898 2.549 5.507 5.507 0 013.034 4.084.75.75 0 11-1.482.235 4.001 4.001 0 00-7.9 0 .75.75 0 01-1.482-.236A5.507 5.507 0 013.102 8.05 3.49 3.49 0 012 5.5zM11 4a.75.75 0 100 1.5 1.5 1.5 0 01.666 2.844.75.75 0 00-.416.672v.352a.75.75 0 00.574.73c1.2.289 2.162 1.2 2.522 2.372a.75.75 0 101.434-.44 5.01 5.01 0 00-2.56-3.012A3 3 0 0011 4z\" b-7ibol8e88g></path></svg>\n                        Ask the community\n                    ";

    /// <summary>
    /// Used only by Search to move to the search route.
    /// </summary>
    [Inject]
    private NavigationManager navigation { get; set; }

    /// <summary>
    /// Source of the site title, product, author, repository link, categories and active-state
    /// checks; it must be initialised by OnInitializedAsync before Ready is true.
    /// </summary>
    [Inject]
    private DocumentationService docs { get; set; }

    /// <summary>
    /// Single instance shared by both EditForms and both InputText boxes, so text typed in one box
    /// shows in the other after the next render; Search reads its Query.
    /// </summary>
    private DocumentationSearch search = new();

    /// <summary>
    /// Sequence numbers are fixed literals, not counters, so the diff can match each frame to its
    /// source position across renders; a new frame needs its own unused number, and reusing or
    /// reordering numbers changes how existing frames are matched. Every OpenElement or
    /// OpenComponent must be balanced by a CloseElement or CloseComponent in order, or the tree
    /// nests incorrectly.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Root flex container holding the sidebar and the main column side by side on large
        // screens.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-lg-flex");
        builder.AddAttribute(2, Scope);

        // Desktop sidebar
        builder.OpenElement(3, "div");
        // Hidden below the large breakpoint; the mobile header inside the main column takes over
        // there.
        builder.AddAttribute(4, "class", "d-none d-lg-block color-bg-subtle position-sticky top-0 overflow-y-auto");
        builder.AddAttribute(5, "style", "height: 100vh; width: 286px;");
        builder.AddAttribute(6, Scope);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "d-flex flex-items-center p-4 position-sticky top-0 color-bg-subtle");
        builder.AddAttribute(9, Scope);
        builder.OpenElement(10, "a");
        builder.AddAttribute(11, "href");
        builder.AddAttribute(12, "class", "color-fg-default");
        builder.AddAttribute(13, Scope);
        builder.OpenElement(14, "svg");
        builder.AddAttribute(15, "class", "octicon");
        builder.AddAttribute(16, "width", "32");
        builder.AddAttribute(17, "height", "32");
        builder.AddAttribute(18, "version", "1.1");
        builder.AddAttribute(19, "viewBox", LogoViewBox);
        builder.AddAttribute(20, "xmlns", SvgNamespace);
        builder.AddAttribute(21, Scope);
        builder.OpenComponent<Logo>(22);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(23, "\n            ");
        builder.OpenElement(24, "a");
        builder.AddAttribute(25, "href");
        builder.AddAttribute(26, "class", "h4 color-fg-default no-underline no-wrap pl-2 flex-auto");
        builder.AddAttribute(27, Scope);
        // Until the service is Ready the link renders empty; the element itself is always emitted
        // so the frame structure stays the same.
        if (this.docs.Ready)
        {
            builder.AddContent(28, this.docs.Site.Title);
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(29, "\n        ");
        builder.OpenElement(30, "nav");
        builder.AddAttribute(31, Scope);
        builder.OpenElement(32, "ul");
        builder.AddAttribute(33, Scope);
        builder.OpenElement(34, "li");
        builder.AddAttribute(35, "class", "mb-2");
        builder.AddAttribute(36, Scope);
        builder.OpenElement(37, "a");
        builder.AddAttribute(38, "href");
        builder.AddAttribute(39, "class", "pl-4 pr-5 pb-1 f4 color-fg-muted no-underline");
        builder.AddAttribute(40, Scope);
        if (this.docs.Ready)
        {
            builder.AddContent(41, this.docs.Site.Product);
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(42, "\n                ");
        builder.OpenElement(43, "li");
        builder.AddAttribute(44, Scope);
        builder.OpenElement(45, "ul");
        builder.AddAttribute(46, "class", "list-style-none");
        builder.AddAttribute(47, Scope);
        if (this.docs.Ready)
        {
            // Each category iteration reuses sequence numbers 48 to 77; frames from different
            // iterations are told apart by their position in the list.
            foreach (DocumentationCategory category in this.docs.Site.Categories)
            {
                builder.OpenElement(48, "li");
                // An inactive category ends with a trailing space in its class, which has no
                // effect on styling.
                builder.AddAttribute(49, "class", "sidebar-category py-1 " + (this.docs.IsCategoryActive(category) ? "active" : string.Empty));
                builder.AddAttribute(50, Scope);
                builder.OpenElement(51, "details");
                builder.AddAttribute(52, "class", "details-reset");
                // For the active category this adds an open attribute so its details element
                // starts expanded; for others the empty dictionary adds nothing.
                builder.AddMultipleAttributes(53, this.GetDetailsAttributes(this.docs.IsCategoryActive(category)));
                builder.AddAttribute(54, Scope);
                builder.OpenElement(55, "summary");
                builder.AddAttribute(56, Scope);
                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "d-flex flex-justify-between");
                builder.AddAttribute(59, Scope);
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "pl-4 pr-1 py-2 f6 text-uppercase d-block flex-auto mr-3 color-fg-default no-underline text-bold");
                builder.AddAttribute(62, Scope);
                builder.AddContent(63, category.ShortTitle);
                builder.CloseElement();
                builder.AddMarkupContent(64, "\n                                                ");
                builder.AddMarkupContent(65, CategoryChevronMarkup);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(66, "\n                                        ");
                builder.OpenElement(67, "ul");
                builder.AddAttribute(68, "class", "list-style-none");
                builder.AddAttribute(69, Scope);
                // Pages are listed in the order the category's Pages collection yields them.
                foreach (DocumentationPage page in category.Pages)
                {
                    builder.OpenElement(70, "li");
                    builder.AddAttribute(71, "class", "position-relative sidebar-article " + (this.docs.IsPageActive(page) ? "active" : string.Empty));
                    builder.AddAttribute(72, Scope);
                    builder.OpenElement(73, "a");
                    // The href is relative, joined with the platform's directory separator, e.g.
                    // category "guides" and page "intro" give "guides/intro"; a rooted page name
                    // replaces the category part, and a null name makes Path.Combine throw.
                    builder.AddAttribute(74, "href", Path.Combine(category.Name, page.Name));
                    // Active pages are bold; other pages are muted.
                    builder.AddAttribute(75, "class", "pl-6 pr-5 py-1 no-underline d-block " + (this.docs.IsPageActive(page) ? "text-bold" : "color-fg-muted"));
                    builder.AddAttribute(76, Scope);
                    builder.AddContent(77, page.ShortTitle);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        // These five closes end, in order, the inner category list, its li, the outer list, the
        // nav and the sidebar div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Main column
        builder.AddMarkupContent(78, "\n    ");
        // Main column: the header, the page Body, the help section and the footer all sit inside
        // this div until the two final closes of BuildRenderTree.
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "flex-1 min-width-0");
        builder.AddAttribute(81, Scope);

        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "border-bottom color-border-muted no-print");
        builder.AddAttribute(84, Scope);
        builder.OpenElement(85, "header");
        builder.AddAttribute(86, "class", "container-xl px-3 px-md-6 pt-3 pb-3 position-relative");
        builder.AddAttribute(87, "style", "z-index:2");
        builder.AddAttribute(88, Scope);

        // Desktop search
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "d-none d-lg-flex flex-justify-end");
        builder.AddAttribute(91, Scope);
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "d-inline-block ml-4");
        builder.AddAttribute(94, Scope);
        builder.OpenComponent<EditForm>(95);
        // EditForm calls OnSubmit without running validation; Search takes no arguments, and
        // passing this as receiver makes the layout re-render after the callback.
        builder.AddAttribute(96, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, this.Search));
        builder.AddAttribute(97, "Model", this.search);
        // The form context argument is not used; the template only lays out the search input.
        builder.AddAttribute(98, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            formBuilder.OpenElement(99, "span");
            formBuilder.AddAttribute(100, "class", "d-flex");
            formBuilder.AddAttribute(101, Scope);
            formBuilder.OpenComponent<InputText>(102);
            formBuilder.AddAttribute(103, "id", "search");
            formBuilder.AddAttribute(104, "class", "form-control input-lg search-input");
            formBuilder.AddAttribute(105, "placeholder", "Search topics...");
            // Value, ValueChanged and ValueExpression together form the two-way binding:
            // ValueChanged writes typed text back to the shared model, and InputText requires
            // ValueExpression to identify the bound field.
            formBuilder.AddAttribute(106, "Value", this.search.Query);
            formBuilder.AddAttribute(107, "ValueChanged", EventCallback.Factory.Create<string>(this, value => this.search.Query = value));
            formBuilder.AddAttribute(108, "ValueExpression", (Expression<Func<string>>)(() => this.search.Query));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Mobile header
        builder.AddMarkupContent(109, "\n                ");
        // Shown only below the large breakpoint, mirroring the sidebar's logo and title.
        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "d-lg-none");
        builder.AddAttribute(112, Scope);
        builder.OpenElement(113, "div");
        builder.AddAttribute(114, "class", "d-flex flex-justify-between");
        builder.AddAttribute(115, Scope);
        builder.OpenElement(116, "div");
        builder.AddAttribute(117, "class", "d-flex flex-items-center");
        builder.AddAttribute(118, Scope);
        builder.OpenElement(119, "a");
        builder.AddAttribute(120, "href");
        builder.AddAttribute(121, Scope);
        builder.OpenElement(122, "svg");
        builder.AddAttribute(123, "class", "octicon");
        builder.AddAttribute(124, "width", "32");
        builder.AddAttribute(125, "height", "32");
        builder.AddAttribute(126, "version", "1.1");
        builder.AddAttribute(127, "viewBox", LogoViewBox);
        builder.AddAttribute(128, "xmlns", SvgNamespace);
        builder.AddAttribute(129, Scope);
        builder.OpenComponent<Logo>(130);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(131, "\n                            ");
        builder.OpenElement(132, "a");
        builder.AddAttribute(133, "href");
        builder.AddAttribute(134, "class", "h4 color-fg-default no-underline no-wrap pl-2");
        builder.AddAttribute(135, Scope);
        // Unlike the sidebar title, this reads Site.Title with no Ready check, so Site must be
        // non-null whenever the layout renders.
        builder.AddContent(136, this.docs.Site.Title);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(137, "\n                        ");
        // Native details element: the browser toggles the dropdown panel when the summary from
        // MenuToggleMarkup is clicked, with no component state involved.
        builder.OpenElement(138, "details");
        builder.AddAttribute(139, "class", "details-reset");
        builder.AddAttribute(140, Scope);
        builder.AddMarkupContent(141, MenuToggleMarkup);
        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "width-full position-absolute left-0 right-0 color-shadow-large color-bg-default px-3 px-md-6 pb-3 d-block mt-2");
        builder.AddAttribute(144, Scope);
        builder.OpenElement(145, "div");
        builder.AddAttribute(146, "class", "mt-3 mb-2");
        builder.AddAttribute(147, Scope);
        // Second form bound to the same model and handler as the desktop one, so both boxes submit
        // the same query.
        builder.OpenComponent<EditForm>(148);
        builder.AddAttribute(149, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, this.Search));
        builder.AddAttribute(150, "Model", this.search);
        builder.AddAttribute(151, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            formBuilder.OpenComponent<InputText>(152);
            formBuilder.AddAttribute(153, "id", "mobile-search");
            formBuilder.AddAttribute(154, "class", "form-control input-lg search-input-mobile");
            formBuilder.AddAttribute(155, "placeholder", "Search topics...");
            // The three binding attributes match the desktop input, so text typed here updates the
            // same Query.
            formBuilder.AddAttribute(156, "Value", this.search.Query);
            formBuilder.AddAttribute(157, "ValueChanged", EventCallback.Factory.Create<string>(this, value => this.search.Query = value));
            formBuilder.AddAttribute(158, "ValueExpression", (Expression<Func<string>>)(() => this.search.Query));
            formBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        // These seven closes end the search wrapper, the dropdown panel, the details element, the
        // mobile row, the mobile header, the header and its bordered wrapper, leaving the main
        // column open for Body.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The routed page is rendered only after the service is Ready, so pages never render
        // before the documentation data they rely on is loaded.
        if (this.docs.Ready)
        {
            builder.AddContent(159, this.Body);
        }

        // Help section
        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "mt-lg-9 py-7 px-3 px-md-6 no-print color-bg-subtle");
        builder.AddAttribute(162, Scope);
        builder.OpenElement(163, "div");
        builder.AddAttribute(164, "class", "container-xl gutter-lg-spacious clearfix");
        builder.AddAttribute(165, Scope);

        builder.OpenElement(166, "div");
        builder.AddAttribute(167, "class", "col-12 col-lg-6 col-xl-4 mb-6 mb-xl-0 float-left");
        builder.AddAttribute(168, Scope);
        builder.OpenElement(169, "div");
        builder.AddAttribute(170, "class", "f5");
        builder.AddAttribute(171, Scope);
        builder.OpenElement(172, "h2");
        builder.AddAttribute(173, "class", "f4");
        builder.AddAttribute(174, Scope);
        builder.AddContent(175, "Help us make ");
        // Product is read without a Ready check, as in the rest of the help section and the
        // footer.
        builder.AddContent(176, this.docs.Site.Product);
        builder.AddContent(177, " better!");
        builder.CloseElement();
        builder.AddMarkupContent(178, "\n                        ");
        builder.OpenElement(179, "p");
        builder.AddAttribute(180, "class", "color-fg-muted f6");
        builder.AddAttribute(181, Scope);
        builder.AddContent(182, this.docs.Site.Product);
        builder.AddMarkupContent(183, " is a developing open source project and is always seeking keep developers to make the it better.\n                        ");
        builder.CloseElement();
        builder.AddMarkupContent(184, "\n                        ");
        builder.OpenElement(185, "a");
        builder.AddAttribute(186, "class", "btn btn-outline");
        // Links are formed by appending a path to Site.Github, e.g. Github value X gives
        // X/blob/main/CONTRIBUTING.md; a value ending in a slash would produce a double slash.
        builder.AddAttribute(187, "href", this.docs.Site.Github + "/blob/main/CONTRIBUTING.md");
        builder.AddAttribute(188, "target", "_blank");
        builder.AddAttribute(189, Scope);
        builder.AddMarkupContent(190, ContributeMarkup);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(191, "\n                ");
        builder.OpenElement(192, "div");
        builder.AddAttribute(193, "class", "col-12 col-lg-6 col-xl-4 mb-6 mb-xl-0 float-left");
        builder.AddAttribute(194, Scope);
        builder.AddMarkupContent(195, "<h2 class=\"f4\" b-7ibol8e88g>Help us make these docs better!</h2>\n                    ");
        builder.AddMarkupContent(196, "<p class=\"color-fg-muted f6\" b-7ibol8e88g>\n                        All of our docs are open source. See something thats wrong or unclear? Submit a pull request to help those in the future.\n                    </p>\n                    ");
        builder.OpenElement(197, "a");
        builder.AddAttribute(198, "class", "btn btn-outline");
        // The edit target is computed by the service; this layout only places it in the button.
        builder.AddAttribute(199, "href", this.docs.GetGithubEditLink());
        builder.AddAttribute(200, "target", "_blank");
        builder.AddAttribute(201, Scope);
        builder.AddMarkupContent(202, ContributeFixMarkup);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(203, "\n                ");
        builder.OpenElement(204, "div");
        builder.AddAttribute(205, "class", "col-12 col-lg-12 col-xl-4 float-left");
        builder.AddAttribute(206, Scope);
        builder.AddMarkupContent(207, "<h2 class=\"f4\" b-7ibol8e88g>Still need help?</h2>\n                    ");
        builder.AddMarkupContent(208, "<p class=\"color-fg-muted f6\" b-7ibol8e88g>\n                        If you cant find what you need in the docs feel free to reach out to the community on GitHub for further assistance.\n                    </p>\n                    ");
        builder.OpenElement(209, "a");
        builder.AddAttribute(210, "class", "btn btn-outline");
        builder.AddAttribute(211, "href", this.docs.Site.Github + "/issues");
        builder.AddAttribute(212, "target", "_blank");
        builder.AddAttribute(213, Scope);
        builder.AddMarkupContent(214, CommunityMarkup);
        builder.CloseElement();
        builder.CloseElement();
        // These two closes end the help section's container and its outer div.
        builder.CloseElement();
        builder.CloseElement();

        // Footer
        builder.AddMarkupContent(215, "\n        ");
        // Footer sits inside the main column, after the help section.
        builder.OpenElement(216, "footer");
        builder.AddAttribute(217, "class", "py-6 text-small");
        builder.AddAttribute(218, Scope);
        builder.OpenElement(219, "div");
        builder.AddAttribute(220, "class", "container-xl d-flex px-3 px-md-6");
        builder.AddAttribute(221, Scope);
        builder.OpenElement(222, "ul");
        builder.AddAttribute(223, "class", "d-flex list-style-none flex-wrap flex-justify-center flex-xl-justify-start");
        builder.AddAttribute(224, Scope);
        builder.OpenElement(225, "li");
        builder.AddAttribute(226, "class", "d-flex mr-xl-3 color-fg-muted");
        builder.AddAttribute(227, Scope);
        builder.OpenElement(228, "svg");
        builder.AddAttribute(229, "class", "octicon mr-2 mr-xl-3");
        builder.AddAttribute(230, "width", "20");
        builder.AddAttribute(231, "height", "20");
        builder.AddAttribute(232, "version", "1.1");
        builder.AddAttribute(233, "viewBox", LogoViewBox);
        builder.AddAttribute(234, "xmlns", SvgNamespace);
        builder.AddAttribute(235, Scope);
        builder.OpenComponent<Logo>(236);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(237, "\n                        ");
        builder.OpenElement(238, "span");
        builder.AddAttribute(239, Scope);
        builder.AddMarkupContent(240, "\n                            &copy; ");
        // Year is read from the local clock on every render.
        builder.AddContent(241, DateTime.Now.Year);
        builder.AddContent(242, " ");
        builder.AddContent(243, this.docs.Site.Author);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(244, "\n                    ");
        builder.OpenElement(245, "li");
        builder.AddAttribute(246, "class", "ml-3");
        builder.AddAttribute(247, Scope);
        builder.OpenElement(248, "a");
        builder.AddAttribute(249, "href", this.docs.Site.Github + "/blob/main/LICENSE.txt");
        builder.AddAttribute(250, Scope);
        builder.AddContent(251, "Terms");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(252, "\n                    ");
        builder.OpenElement(253, "li");
        builder.AddAttribute(254, "class", "ml-3");
        builder.AddAttribute(255, Scope);
        builder.OpenElement(256, "a");
        builder.AddAttribute(257, "href", this.docs.Site.Github + "/blob/main/SECURITY.md");
        builder.AddAttribute(258, Scope);
        builder.AddContent(259, "Security");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(260, "\n                    ");
        // Static markup: this item has no computed content, so it is inserted as a single block.
        builder.AddMarkupContent(261, "<li class=\"ml-3\" b-7ibol8e88g><a href b-7ibol8e88g>Help</a></li>\n                    ");
        builder.OpenElement(262, "li");
        builder.AddAttribute(263, "class", "ml-3");
        builder.AddAttribute(264, Scope);
        builder.OpenElement(265, "a");
        builder.AddAttribute(266, "href", this.docs.Site.Github);
        builder.AddAttribute(267, Scope);
        builder.AddContent(268, "GitHub");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // These last two closes end the main column and the root flex container opened at the
        // start of the method.
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The layout renders once while this call is still pending and again after it completes; the
    /// Ready checks in BuildRenderTree keep the sidebar title, product, categories and Body out
    /// until the service reports Ready.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await this.docs.InitializeAsync("docs/");
    }

    /// <summary>
    /// Supplies the attributes spread onto a category's details element: one open attribute when
    /// active, none otherwise.
    /// </summary>
    private Dictionary<string, object> GetDetailsAttributes(bool active)
    {
        if (active)
        {
            return new Dictionary<string, object>()
            {
                { "open", "true" }
            };
        }

        // A new empty dictionary on each call, so AddMultipleAttributes adds nothing and the
        // details element starts closed.
        return new Dictionary<string, object>();
    }

    /// <summary>
    /// Submit handler shared by both search forms.
    /// </summary>
    private void Search()
    {
        // URL-encodes the query so spaces and reserved characters survive, e.g. "dark mode" gives
        // "search?query=dark+mode", and an empty query gives "search?query=". The relative path
        // resolves against the base URI, and the two false arguments keep client-side routing and
        // add a new history entry.
        this.navigation.NavigateTo($"search?query={HttpUtility.UrlEncode(this.search.Query)}", false, false);
    }
}
