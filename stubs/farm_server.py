#!/usr/bin/env python3
"""Stands in for the game's farm server, which is not part of this project.

python3 stubs/farm_server.py PORT WAREHOUSE.json

Listens on 127.0.0.1:PORT as the program's HTTP proxy: each request comes with the full URL
(http://.../cgi-bin/NAME...) and is answered by NAME from the warehouse read from the file and
kept in memory. The warehouse holds three lists of rows (crop, seed, material), each row with
amount, cId, cName, price, level and isLock. A sale lowers the row's amount.
Replies are compact UTF-8 JSON with no leading whitespace and the Chinese text unescaped.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

# NAME: (category, the form's count field, the form's id field)
SALES = {
    "cgi_farm_sale": ("crop", "number", "cId"),
    "cgi_farm_seed_sell": ("seed", "number", "cId"),
    "cgi_farm_sell_crystal": ("material", "num", "id"),
}


def sell(rows, number, cid):
    row = next((r for r in rows if str(r["cId"]) == cid), None)
    if row is None:
        return {"code": 0, "direction": "仓库里没有这个物品"}
    if int(row.get("isLock", 0)):
        return {"code": 0, "direction": "%s已锁定" % row["cName"]}
    if not number.isdigit() or not 0 < int(number) <= row["amount"]:
        return {"code": 0, "direction": "%s数量不足" % row["cName"]}
    count = int(number)
    row["amount"] -= count
    money = count * row["price"]
    return {"code": 1, "money": money,
            "direction": "成功卖出%d个%s,获得%d金币" % (count, row["cName"], money)}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8")).items()}
        name = self.path.split("/cgi-bin/")[-1].split("?")[0]
        if name == "cgi_farm_getusercrop":
            reply = {"crop": warehouse["crop"]}
        elif name == "cgi_farm_seed_list":
            reply = warehouse["seed"]
        elif name == "cgi_farm_get_usercrystal" and form.get("type") == "9":
            reply = {"info": warehouse["material"]}
        elif name in SALES:
            category, count, cid = SALES[name]
            reply = sell(warehouse[category], form.get(count, ""), form.get(cid, ""))
        else:
            self.send_error(404)
            return
        body = json.dumps(reply, ensure_ascii=False, separators=(",", ":")).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    with open(sys.argv[2], encoding="utf-8") as f:
        warehouse = json.load(f)
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
