<?php
// Stand-in for the receipts web server (save_receipt.php) that collects receipts so that
// customers can view them. Served by PHP's built-in server: php -S 127.0.0.1:8080 -t stubs
// It stores DIC and receipt from the query string as one line of stubs/receipts.txt.
$dic = isset($_GET['DIC']) ? $_GET['DIC'] : '';
$receipt = isset($_GET['receipt']) ? $_GET['receipt'] : '';
if ($dic === '' || $receipt === '') {
    echo 'Missing DIC or receipt';
    exit;
}
file_put_contents(__DIR__ . '/receipts.txt', $dic . ' ' . $receipt . "\n", FILE_APPEND | LOCK_EX);
echo 'OK';
