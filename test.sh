#!/bin/bash
# Starts the site with run.sh and posts the payment gateway's answers to it.
cd "$(dirname "$0")"
url=http://127.0.0.1:8080/ResultBILL.aspx
key=$(sed -n 's/.*"BILLCheckSumKey" value="\([^"]*\)".*/\1/p' src/web.config)
rm -f src/App_Data/PG.log
setsid ./run.sh > run.log 2>&1 &
pid=$!
trap 'kill -- -$pid' EXIT
for i in $(seq 120); do curl -sf -o /dev/null $url && break; sleep 1; done
passed=0
failed=0
check() # name, pattern, text
{
    if grep -q "$2" <<< "$3"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
msg() # AuthStatus, ErrorDescription: a signed answer of 26 fields
{
    local body="MID1|TXN$1|BD1|BANK1|100.00|1|2|NA|INR|DIRECT|NA|NA|NA|13-12-2026 10:00:00|$1|NA|PROD|NA|NA|ACC1|NA|NA|NA|NA|$2"
    echo "$body|$(printf %s "$body" | openssl dgst -sha256 -hmac "$key" | sed 's/.* //')"
}
check paid "Transaction successful.*TXN0300" "$(curl -s --data-urlencode "msg=$(msg 0300 NA)" $url)"
check failed "Transaction failed: Card declined" "$(curl -s --data-urlencode "msg=$(msg 0399 'Card declined')" $url)"
check pending "Transaction pending" "$(curl -s --data-urlencode "msg=$(msg 0002 NA)" $url)"
check checksum "could not be verified" "$(curl -s --data-urlencode "msg=$(msg 0300 NA)0" $url)"
check query "Transaction successful" "$(curl -s -G --data-urlencode "msg=$(msg 0300 NA)" $url)"
check short "Error occurred, Please contact administrator" "$(curl -s -d 'msg=1|2|3' $url)"
check redirect "302 .*/Error.aspx" "$(curl -s -o /dev/null -w '%{http_code} %{redirect_url}' -d x=1 $url)"
check log "ProcessBankResponse BILL TXN0300 0300" "$(cat src/App_Data/PG.log)"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
