<?php
// The subscribe form posts "email" here: the address is kept in subscribers.txt (one a line, with
// the visitor's sign-in name). No mail is sent: there is no mail service behind this site.
include __DIR__ . '/support.php';
$email = trim(str_replace(array("\t", "\n", "\r"), ' ', $_POST['email'] ?? ''));
if ($email == '')
	exit;
file_put_contents(__DIR__ . '/subscribers.txt', $email . "\t" . str_replace(array("\t", "\n", "\r"), ' ', $user_name) . "\n", FILE_APPEND | LOCK_EX);
echo 'Subscribed: ' . htmlspecialchars($email);
