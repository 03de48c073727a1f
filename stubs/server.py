#!/usr/bin/env python3
"""Stand-in HTTPS server for what the program reaches and can't be had here, on 127.0.0.1:8443:
- the blog: GET /sitemap.xml serves the sitemap.xml of the folder it is given;
- Naver sign-in (a plain stand-in): the login page with #id, #pw and .btn_login; any login is taken;
- Search Advisor's crawl request (a small working replacement): /console/site/request/crawl?site=...; each URL sent
  is recorded per site and day in <folder>/crawl_requests.txt ("day<TAB>site<TAB>url") and printed; a URL already
  recorded for the site alerts "이미 요청된 URL입니다.", past 50 a site and day "사이트별 일간 최대 요청 수를 초과하였습니다.".
Chromium reaches the Naver pages through stubs/chromium, which maps *.naver.com here.
Usage: server.py FOLDER. Its self-signed certificate for localhost is made once with openssl and Mono trusts
it through `cert-sync --user`."""
import datetime, http.server, json, os, ssl, subprocess, sys, urllib.parse

DAILY_LIMIT = 50
folder = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else ".")
record = os.path.join(folder, "crawl_requests.txt")

LOGIN = """<!doctype html><meta charset="utf-8"><title>로그인</title>
<form method="post" action="/nidlogin.login"><input id="id" name="id"><input id="pw" name="pw" type="password">
<button type="submit" class="btn_login">로그인</button></form>"""

CRAWL = """<!doctype html><meta charset="utf-8"><title>웹 페이지 수집</title>
<input type="text" maxlength="2048" id="url"><button type="button" id="ok"><span><span>확인</span></span></button>
<script>
document.getElementById('ok').onclick = async function () {
  var site = new URLSearchParams(location.search).get('site');
  var r = await fetch('/console/site/request/crawl', {method: 'POST',
    body: JSON.stringify({site: site, url: document.getElementById('url').value})});
  var message = (await r.json()).message;
  if (message) alert(message);
};
</script>"""


def crawl(site, url):
    day = datetime.date.today().isoformat()
    lines = open(record, encoding="utf-8").read().splitlines() if os.path.exists(record) else []
    today = [line.split("\t")[2] for line in lines if line.split("\t")[:2] == [day, site]]
    if url in today:
        return "이미 요청된 URL입니다."
    if len(today) >= DAILY_LIMIT:
        return "사이트별 일간 최대 요청 수를 초과하였습니다."
    with open(record, "a", encoding="utf-8") as f:
        f.write(f"{day}\t{site}\t{url}\n")
    print("crawl requested:", site, url, flush=True)
    return ""


class Handler(http.server.BaseHTTPRequestHandler):
    def send(self, body, kind="text/html; charset=utf-8", status=200):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        if path == "/sitemap.xml" and os.path.exists(os.path.join(folder, "sitemap.xml")):
            self.send(open(os.path.join(folder, "sitemap.xml"), encoding="utf-8").read(), "application/xml")
        elif path == "/nidlogin.login":
            self.send(LOGIN)
        elif path == "/console/site/request/crawl":
            self.send(CRAWL)
        else:
            self.send("not found", status=404)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path == "/console/site/request/crawl":
            sent = json.loads(body)
            self.send(json.dumps({"message": crawl(sent["site"], sent["url"])}), "application/json")
        else:
            self.send("<!doctype html><meta charset='utf-8'>로그인되었습니다.")


certs = os.path.join(os.path.expanduser("~"), ".cache", "naver-indexing-stub")
cert, key = os.path.join(certs, "cert.pem"), os.path.join(certs, "key.pem")
if not os.path.exists(cert):
    os.makedirs(certs, exist_ok=True)
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-keyout", key,
                    "-out", cert, "-subj", "/CN=localhost",
                    "-addext", "subjectAltName=DNS:localhost,IP:127.0.0.1"], check=True, capture_output=True)
    subprocess.run(["cert-sync", "--user", cert], check=True, capture_output=True)

server = http.server.ThreadingHTTPServer(("127.0.0.1", 8443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
print(f"serving https://127.0.0.1:8443 from {folder}", flush=True)
server.serve_forever()
