// Video blog: the admin's controls (the page loads this for the signed-in admin only; they show
// when getAdmin.php names the signed-in visitor, ppg.js's ppg_user()): in-place editing of title,
// subtitle and captions, a drop zone for YouTube links (dragged or pasted), a delete button per video.
function dnd_post(url, data, reload)
{
	var f = new FormData();
	for (var k in data) f.append(k, data[k]);
	fetch(url, { method: 'POST', body: f, credentials: 'same-origin' }).then(function (r) {
		r.text().then(function (t) { if (!r.ok) alert(t); else if (reload) location.reload(); });
	});
}

document.addEventListener('DOMContentLoaded', function () {
	fetch('graphics/getAdmin.php').then(function (r) { return r.text(); }).then(function (a) { if (a != '' && a == ppg_user()) dnd_controls(); });
});

function dnd_controls()
{
	document.querySelectorAll('.vb_edit').forEach(function (e) {
		e.contentEditable = 'true';
		e.addEventListener('blur', function () {
			var d = {};
			d[e.dataset.field] = e.innerText;
			if (e.dataset.id) d.id = e.dataset.id;
			dnd_post('graphics/settings_write.php', d, false);
		});
	});
	document.querySelectorAll('.vb_video').forEach(function (v) {
		var b = document.createElement('button');
		b.className = 'vb_delete';
		b.textContent = 'delete video';
		b.onclick = function () { if (confirm('Delete this video?')) dnd_post('graphics/dnd.php', { 'delete': v.dataset.id }, true); };
		v.insertBefore(b, v.firstChild);
	});
	var z = document.createElement('input');
	z.id = 'vb_dropzone';
	z.placeholder = 'Drop or paste a YouTube link here';
	function add() { if (z.value) dnd_post('graphics/dnd.php', { link: z.value }, true); z.value = ''; }
	z.addEventListener('input', function (e) { if (e.inputType == 'insertFromDrop' || e.inputType == 'insertFromPaste') add(); });
	z.addEventListener('change', add);
	var videos = document.getElementById('vb_videos');
	videos.parentNode.insertBefore(z, videos);
}
