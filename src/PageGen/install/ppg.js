// The album page's own script: sign-in check, likes and comments (calls graphics/*.php).
var ppg_login = null;
var ppg_like_kind = 0;

function ppg_user()
{
	var m = document.cookie.match(/(?:^|; )ppg_user=([^;]*)/);
	return m ? decodeURIComponent(m[1]) : "";
}

// 'check': asks the visitor's name once when none is kept (login.php keeps it in a cookie).
// Returns a promise of the name.
function isuserloggedin(mode)
{
	if (ppg_user() != "")
		return Promise.resolve(ppg_user());
	if (ppg_login == null)
	{
		var name = window.prompt("Your name:", "");
		var body = new FormData();
		body.append("name", name || "");
		ppg_login = fetch("graphics/login.php", { method: "POST", body: body, credentials: "same-origin" }).then(function (r) { return r.text(); });
	}
	return ppg_login;
}

function submitComment(form)
{
	var body = new FormData(form);
	body.append("id", form.name);
	isuserloggedin('check').then(function () {
		return fetch("graphics/comment.php", { method: "POST", body: body, credentials: "same-origin" });
	}).then(function (r) { return r.text(); }).then(function (html) {
		document.getElementById(form.name).innerHTML = html;
		form.commentContent.value = "";
	});
	return false;
}

// Keys 1-5 held while clicking choose the kind of like (see the heart's tooltip).
document.addEventListener("keydown", function (e) { if (e.key >= "1" && e.key <= "5") ppg_like_kind = +e.key; });
document.addEventListener("keyup", function () { ppg_like_kind = 0; });

document.addEventListener("click", function (e) {
	var t = e.target.closest ? e.target.closest(".click-trigger[data-click-id]") : null;
	if (t == null)
		return;
	var id = t.getAttribute("data-click-id");
	var body = new FormData();
	body.append("id", id);
	body.append("kind", ppg_like_kind);
	isuserloggedin('check').then(function () {
		return fetch("graphics/likes.php", { method: "POST", body: body, credentials: "same-origin" });
	}).then(function (r) { return r.json(); }).then(function (like) {
		document.getElementById(id + "c").innerHTML = like.count;
		document.getElementById(id + "i").src = like.color;
		var gems = document.getElementById("gemfield" + id);
		if (gems)
			gems.innerHTML = like.gems;
	});
});
