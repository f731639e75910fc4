// Opens PhotoSwipe on the album page's thumbnails: every link <a href="medium/..." data-size="WxH">
// (caption from its data-title or title, else the figcaption of its figure). Needs the page's
// PhotoSwipe root element (.pswp), photoswipe.min.js and photoswipe-ui-default.min.js.
function ppg_photoswipe_items()
{
	var links = document.querySelectorAll("a[data-size]");
	var items = [];
	for (var i = 0; i < links.length; i++)
	{
		var a = links[i], size = a.getAttribute("data-size").split("x");
		var fig = a.closest ? a.closest("figure") : null;
		var cap = fig ? fig.querySelector("figcaption") : null;
		var img = a.querySelector("img");
		items.push({ src: a.getAttribute("href"), w: parseInt(size[0], 10), h: parseInt(size[1], 10), el: a,
			msrc: img ? img.getAttribute("src") : undefined,
			title: a.getAttribute("data-title") || a.getAttribute("title") || (cap ? cap.innerHTML : "") });
	}
	return items;
}

function ppg_open_photoswipe(index)
{
	var items = ppg_photoswipe_items();
	var gallery = new PhotoSwipe(document.querySelector(".pswp"), PhotoSwipeUI_Default, items, {
		index: index,
		getThumbBoundsFn: function (i) {
			var r = items[i].el.getBoundingClientRect();
			return { x: r.left, y: r.top + (window.pageYOffset || document.documentElement.scrollTop), w: r.width };
		}
	});
	gallery.init();
	return gallery;
}

document.addEventListener("click", function (e) {
	var a = e.target.closest ? e.target.closest("a[data-size]") : null;
	if (a == null || document.querySelector(".pswp") == null)
		return;
	e.preventDefault();
	ppg_open_photoswipe(Array.prototype.indexOf.call(document.querySelectorAll("a[data-size]"), a));
});
