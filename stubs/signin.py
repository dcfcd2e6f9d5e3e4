# Stand-in for the sign-in service (not rebuilt): answers POST /api/login on localhost:3000,
# success when the form's username and password match an entry of users.json beside this file.
import json
import os
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

USERS = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'users.json')


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != '/api/login':
            self.send_error(404)
            return
        form = parse_qs(self.rfile.read(int(self.headers.get('Content-Length', 0))).decode())
        username = form.get('username', [''])[0]
        with open(USERS, encoding='utf-8') as f:
            success = username != '' and json.load(f).get(username) == form.get('password', [''])[0]
        message = 'Đăng nhập thành công!' if success else 'Sai tài khoản hoặc mật khẩu!'
        body = json.dumps({'success': success, 'message': message}).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(('localhost', 3000), Handler).serve_forever()
