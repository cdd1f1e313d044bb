#!/usr/bin/env python3
"""Stand-in for the outside services QuasaNor talks to, answered as an HTTP proxy on 127.0.0.1.

Mono sends every http:// request of the program to this proxy (http_proxy), as GET/POST of the
absolute URL; this program answers for the host named in that URL:
  update.rankhelper.example  the maker's update host (Update.html, AiChaUpdate.exe built from AiChaUpdate.cs)
  s.taobao.com, s.m.taobao.com, list.tmall.com, search.jd.com  the marketplaces' search pages, from goods.tsv
  sec.taobao.com             the verify page that a too frequent client is sent to
  www.taodaxiang.com         the third-party listing-cycle service
  my.memberhub.example       a plain stand-in for the sign-in service (accounts.tsv)
  c.rankhelper.example       the maker's search-history service, kept in memory
  any other host             a picture host: a blank PNG
"""
import argparse, collections, datetime, hashlib, html, json, math, os, struct, subprocess, tempfile, threading, time, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit, quote

HERE = os.path.dirname(os.path.abspath(__file__))
SEARCH_PATHS = {"s.taobao.com": "/search", "s.m.taobao.com": "/search",
                "list.tmall.com": "/search_product.htm", "search.jd.com": "/Search"}
# sort parameter of each site -> (goods field, descending)
SORTS = {"sale-desc": ("sales", True), "_sale": ("sales", True), "d": ("sales", True),
         "credit-desc": ("credit", True), "_ratesum": ("credit", True), "new": ("listed", True),
         "renqi-desc": ("popularity", True), "rq": ("popularity", True),
         "price-asc": ("price", False), "bid": ("price", False), "p": ("price", False),
         "price-desc": ("price", True), "_bid": ("price", True), "pd": ("price", True)}
WEEK = 7 * 24 * 3600


def load_goods(path):
    goods = []
    for line in open(path, encoding="utf-8"):
        if line.startswith("#") or not line.strip():
            continue
        f = line.rstrip("\n").split("\t")
        listed = datetime.datetime.strptime(f[10], "%Y-%m-%d %H:%M").replace(tzinfo=datetime.timezone.utc)
        goods.append({"id": f[0], "platform": f[1], "shop": f[2], "title": f[3], "price": float(f[4]),
                      "original": f[5], "location": f[6], "sales": int(f[7]), "credit": int(f[8]),
                      "popularity": int(f[9]), "listed": int(listed.timestamp())})
    return goods


def blank_png():
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    raw = b"".join(b"\x00" + b"\xff\xff\xff" * 80 for _ in range(80))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 80, 80, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


class Stand:
    def __init__(self, args):
        self.args = args
        self.goods = load_goods(args.goods)
        self.accounts = {}
        for line in open(args.accounts, encoding="utf-8"):
            if line.strip() and not line.startswith("#"):
                uid, name, password, score = line.rstrip("\n").split("\t")
                self.accounts[name] = (int(uid), password, score)
        self.live = {}          # CheckKey -> user id
        self.history = collections.defaultdict(list)
        self.asked = collections.defaultdict(collections.deque)
        self.lock = threading.Lock()
        self.updater = None

    def too_frequent(self, client):
        now = time.time()
        with self.lock:
            asked = self.asked[client]
            while asked and asked[0] < now - 60:
                asked.popleft()
            asked.append(now)
            return len(asked) > self.args.limit

    def find(self, platforms, keyword, sort, low, high):
        words = keyword.split()
        found = [g for g in self.goods if g["platform"] in platforms and all(w in g["title"] for w in words)
                 and (low is None or low <= g["price"]) and (high is None or g["price"] <= high)]
        if sort in SORTS:
            field, desc = SORTS[sort]
            found.sort(key=lambda g: g[field], reverse=desc)
        return found

    def build_updater(self):
        with self.lock:
            if self.updater is None:
                out = os.path.join(tempfile.mkdtemp(), "AiChaUpdate.exe")
                subprocess.run(["mcs", "-out:" + out, os.path.join(HERE, "AiChaUpdate.cs")], check=True)
                self.updater = open(out, "rb").read()
            return self.updater

    def key_of(self, uid, name, password):
        return hashlib.sha1(("%s:%s:%s" % (uid, name, password)).encode("utf-8")).hexdigest()[:24]


def price_range(q, low_name, high_name):
    low, high = q.get(low_name), q.get(high_name)
    return (float(low) if low else None), (float(high) if high else None)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        if self.server.stand.args.verbose:
            BaseHTTPRequestHandler.log_message(self, fmt, *args)

    def send(self, body, ctype="text/html; charset=utf-8", status=200, headers=()):
        if isinstance(body, str):
            body = body.encode("gbk" if "gbk" in ctype.lower() else "utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def send_json(self, obj):
        self.send(json.dumps(obj, ensure_ascii=False), "application/json; charset=utf-8")

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.route(parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True))

    def do_GET(self):
        self.route({})

    def route(self, form):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        gbk = host == "list.tmall.com"
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True, encoding="gbk" if gbk else "utf-8").items()}
        q.update({k: v[0] for k, v in form.items()})
        stand = self.server.stand
        if SEARCH_PATHS.get(host) == url.path:
            if stand.too_frequent(self.client_address[0]):
                return self.send("", status=302, headers=[("Location", "http://sec.taobao.com/query.htm")])
            return getattr(self, host.replace(".", "_"))(stand, q)
        if host == "sec.taobao.com":
            return self.send("<html><body><p>请输入验证码</p></body></html>")
        if host == "update.rankhelper.example":
            if url.path == "/aicha/Update.html":
                return self.send("<html><body>Version=%s</body></html>\n" % stand.args.version)
            if url.path == "/aicha/AiChaUpdate.exe":
                return self.send(stand.build_updater(), "application/octet-stream")
            return self.send("not found", status=404)
        if host in ("www.taodaxiang.com", "my.memberhub.example", "c.rankhelper.example"):
            return getattr(self, host.replace(".", "_"))(stand, url.path, q)
        return self.send(blank_png(), "image/png")

    # --- the search sites ---
    def s_taobao_com(self, stand, q):
        low = high = None
        if q.get("filter", "").startswith("reserve_price["):
            low, high = (float(x) for x in q["filter"][len("reserve_price["):-1].split(","))
        found = stand.find(("taobao", "tmall"), q.get("q", ""), q.get("sort"), low, high)
        start = int(q.get("s") or 0)
        auctions = [{"nid": g["id"], "raw_title": g["title"], "nick": g["shop"], "view_price": "%.2f" % g["price"],
                     "reserve_price": g["original"], "item_loc": g["location"], "view_sales": "%d人付款" % g["sales"],
                     "pic_url": "//g.search.alicdn.com/img/bao/%s.jpg" % g["id"], "detail_url": link(g),
                     "shopcard": {"isTmall": g["platform"] == "tmall"}} for g in found[start:start + 44]]
        config = {"mods": {"itemlist": {"data": {"auctions": auctions}}}}
        self.send("<html><head><script>\n    g_page_config = %s;\n</script></head><body></body></html>"
                  % json.dumps(config, ensure_ascii=False))

    def s_m_taobao_com(self, stand, q):
        low, high = price_range(q, "start_price", "end_price")
        found = stand.find(("taobao", "tmall"), q.get("q", ""), q.get("sort"), low, high)
        page, n = int(q.get("page") or 1), int(q.get("n") or 20)
        items = [{"item_id": g["id"], "title": g["title"], "nick": g["shop"], "price": "%.2f" % g["price"],
                  "originalPrice": g["original"], "location": g["location"], "url": link(g),
                  "pic_path": "http://g.search.alicdn.com/img/bao/%s.jpg" % g["id"],
                  "userType": "1" if g["platform"] == "tmall" else "0"} for g in found[(page - 1) * n:page * n]]
        self.send_json({"totalPage": str(math.ceil(len(found) / n)), "listItem": items})

    def list_tmall_com(self, stand, q):
        low, high = price_range(q, "start_price", "end_price")
        found = stand.find(("tmall",), q.get("q", ""), q.get("sort"), low, high)
        start = int(q.get("s") or 0)
        items = "".join(
            '<div class="product" data-id="{id}"><div class="product-iWrap">\n'
            '<div class="productImg-wrap"><a href="{link}"><img src="//img.alicdn.com/bao/{id}.jpg"></a></div>\n'
            '<p class="productPrice"><em title="{price:.2f}"><b>&yen;</b>{price:.2f}</em></p>\n'
            '<p class="productTitle"><a href="{link}" title="{title}">{title}</a></p>\n'
            '<div class="productShop"><a class="productShop-name" href="//store.tmall.com/">{shop}</a></div>\n'
            '</div></div>\n'.format(id=g["id"], link=link(g), price=g["price"], title=html.escape(g["title"]),
                                    shop=html.escape(g["shop"])) for g in found[start:start + 60])
        self.send('<html><head><meta charset="gbk"></head><body><div id="J_ItemList">\n%s</div></body></html>' % items,
                  "text/html; charset=GBK")

    def search_jd_com(self, stand, q):
        found = stand.find(("jd",), q.get("keyword", ""), None, None, None)
        start = (int(q.get("page") or 1) + 1) // 2 * 30 - 30
        items = "".join(
            '<li class="gl-item" data-sku="{id}"><div class="gl-i-wrap">\n'
            '<div class="p-img"><a href="{link}"><img width="220" data-lazy-img="//img10.360buyimg.com/n7/{id}.jpg"></a></div>\n'
            '<div class="p-price"><strong><i>{price:.2f}</i></strong></div>\n'
            '<div class="p-name"><a href="{link}" title="{title}"><em>{title}</em></a></div>\n'
            '<div class="p-shop" data-shop_name="{shop}"></div>\n'
            '</div></li>\n'.format(id=g["id"], link=link(g), price=g["price"], title=html.escape(g["title"]),
                                   shop=html.escape(g["shop"])) for g in found[start:start + 30])
        self.send('<html><body><ul class="gl-warp clearfix" id="J_goodsList">\n%s</ul></body></html>' % items)

    # --- the services ---
    def www_taodaxiang_com(self, stand, path, q):
        goods = [g for g in stand.goods if g["id"] == q.get("goodid")]
        if path != "/shelf/index/get" or not goods:
            return self.send_json({"code": 1, "msg": "没有找到该宝贝", "data": []})
        listed = goods[0]["listed"]
        start = listed + max(0, (int(time.time()) - listed) // WEEK) * WEEK
        self.send_json({"code": 0, "data": [{"start": start, "end": start + WEEK}]})

    def my_memberhub_example(self, stand, path, q):
        if path == "/home/ClientLogin/":
            account = stand.accounts.get(q.get("userName"))
            if account is None or account[1] != q.get("password"):
                return self.send_json({"SuccessFlag": "1", "Message": "用户名或密码错误"})
            key = stand.key_of(account[0], q["userName"], account[1])
            stand.live[key] = account[0]
            return self.send_json({"SuccessFlag": "0", "Data": {"Id": account[0], "UserName": q["userName"],
                                                                "ActiveCode": account[2], "CheckKey": key}})
        live = stand.live.get(q.get("ck")) == int(q.get("uid") or -1)
        if path == "/home/ClientLogOut/":
            if live:
                del stand.live[q["ck"]]
                return self.send_json({"SuccessFlag": "0"})
            return self.send_json({"SuccessFlag": "1", "Message": "请重新登录"})
        if path == "/home/live/":
            return self.send_json({"SuccessFlag": "0" if live else "1"})
        self.send("not found", status=404)

    def c_rankhelper_example(self, stand, path, q):
        uid = stand.live.get(q.get("ck"))
        if uid is None or uid != int(q.get("id") or -1):
            return self.send_json({"SuccessFlag": 1, "Message": "请重新登录"})
        if path == "/aisearch/SaveSearchHis":
            stand.history[uid].extend(json.loads(q["data"]))
            return self.send_json({"SuccessFlag": 0})
        if path == "/aisearch/GetSearchHis/":
            return self.send_json({"SuccessFlag": 0, "Data": stand.history[uid]})
        self.send("not found", status=404)


def link(g):
    if g["platform"] == "jd":
        return "//item.jd.com/%s.html" % g["id"]
    if g["platform"] == "tmall":
        return "//detail.tmall.com/item.htm?id=%s" % g["id"]
    return "//item.taobao.com/item.htm?id=%s" % g["id"]


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--version", default="2.0.0.9", help="the version that Update.html announces")
    parser.add_argument("--limit", type=int, default=300, help="result pages a client may ask for in 60 s")
    parser.add_argument("--goods", default=os.path.join(HERE, "goods.tsv"))
    parser.add_argument("--accounts", default=os.path.join(HERE, "accounts.tsv"))
    parser.add_argument("--verbose", action="store_true")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.stand = Stand(args)
    server.serve_forever()


if __name__ == "__main__":
    main()
