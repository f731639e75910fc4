<?php
// For PHP's own server, run in the album folder: php -S 127.0.0.1:PORT graphics/router.php
// It runs the album's .html pages as PHP (as .htaccess does for Apache); anything else is served
// as usual (.php files run, other files are sent as they are).
$path = urldecode(parse_url($_SERVER['REQUEST_URI'], PHP_URL_PATH));
if (substr($path, -1) == '/')
	$path .= 'index.html';
$file = $_SERVER['DOCUMENT_ROOT'] . $path;
if (substr($path, -5) != '.html' || !is_file($file))
	return false;
chdir(dirname($file));
include $file;
