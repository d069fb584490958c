#!/bin/bash
# End to end: empties the manage database, loads a few rows, starts the site and checks its pages.
cd "$(dirname "$0")/.."
./start.sh >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
PGPASSWORD=postgres psql -q -h 127.0.0.1 -U postgres manage <<'SQL'
TRUNCATE unit, desktop_group, computer RESTART IDENTITY CASCADE;
INSERT INTO unit (name) VALUES ('长沙'), ('武汉');
INSERT INTO desktop_group (unit_uid, name, in_maintenance_mode) VALUES (1, 'G1', true), (1, 'G0', false), (2, 'G2', false);
INSERT INTO computer (group_uid, name, registered) VALUES (1, 'PC1', true), (1, 'PC2', false), (1, 'PC3', true), (2, 'PC4', true), (3, 'PC5', false);
SQL
passed=0; failed=0
t() { if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
get() { page=$(curl -s -G "${@:2}" "http://127.0.0.1:8080$1" | tr -d ' \r\n'); } # $page: no white space
has() { grep -qE -- "$1" <<<"$page"; }
rows() { [ "$(grep -o 'class="td-long"' <<<"$page" | wc -l)" = "$1" ]; }
status() { [ "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:8080$1")" = "$2" ]; }

get /Group/
t "one cell for a unit's rows" has 'rowspan="2"style="vertical-align:middle">长沙</td><tdclass="td-long">G0'
t "counts" has 'G1</td><td>打开</td><td>桌面操作系统</td><td>3</td><td>2</td><td><spanclass="text-danger">1<'
t "page-size box" has 'id="txtPage"type="text"value="10"size="2"'
for src in $(grep -o '<scriptsrc="[^"]*' <<<"$page" | cut -d'"' -f2 | grep -v respond); do # respond: IE 8 alone
    t "$src" status "$src" 200
done
get /Group/ --data-urlencode keyword=武汉
t "keyword kept" has 'placeholder="关键字"value="武汉"'
t "keyword in a unit" rows 1
get /Group/ -d keyword=G0
t "keyword in a group" rows 1
get /Group/ -d keyword=X
t "nothing matches" has '没有记录'
get /Group/ --data-urlencode keyword=长沙 -d pageSize=1 -d page=2
t "pageSize=1&page=2" has 'G1</td>.*<li><ahref="/Group/\?keyword=%e9%95%bf%e6%b2%99&amp;pageSize=1&amp;page=1">1</a></li><liclass="active">'
t "one row a page" rows 1
get /Group/ -d pageSize=0 -d page=-1
t "page size and page below 1" rows 3
get /Group/ComputerList/ -d groupId=1
t "a group's computers, not another's" has 'PC3</td><td>已注册</td></tr></table>'
get /Group/Detail/3
t "a group's details" has '武汉.*G2.*关闭.*<td>1</td>.*<td>0</td>.*<td>1<'
t "unknown group" status /Group/Detail/9 404

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
