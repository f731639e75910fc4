<?php
// The site's sign-in: a plain stand-in with no password service. The visitor gives a name
// (POST or GET "name"), kept in the cookie ppg_user that support.php reads; without a name it
// answers the name already kept ("" when none).
if (isset($_REQUEST['name']))
{
	$name = trim($_REQUEST['name']);
	setcookie('ppg_user', $name, time() + 365 * 24 * 3600, '/');
	$_COOKIE['ppg_user'] = $name;
}
echo htmlspecialchars($_COOKIE['ppg_user'] ?? '');
