#!/usr/bin/env python3
"""Stand-in for the auth service and the pay-record service, for tests and the example on this machine
(the real ones can't be had here).

Only what PayRecordHelp calls, kept in memory:
  POST /connect/token                    grant_type=client_credentials, client_id, client_secret: a new access_token
  POST /PayAPI/PayrRecord/SavePayrRecord form field Data, a record's JSON: stores the record
  POST /PayAPI/PayrRecord/GetPayrRecord  form fields ErpCpnID, Area, PayID: the newest matching record, or Data null
The two record calls need "Authorization: Bearer <a token issued here>", else 401.
Usage: python3 stubs/recordservice.py PORT   (listens on 127.0.0.1)
"""
import json
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from threading import Lock
from urllib.parse import parse_qs

tokens = set()
records = []
lock = Lock()


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def reply(self, success, message='', data=None):
        self.answer(200, {'Success': success, 'ErrorCode': 0 if success else 1, 'Message': message, 'Data': data})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode()
        form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        path = self.path.split('?')[0]
        if path == '/connect/token':
            if form.get('grant_type') != 'client_credentials':
                return self.answer(400, {'error': 'unsupported_grant_type'})
            if not form.get('client_id') or not form.get('client_secret'):
                return self.answer(400, {'error': 'invalid_client'})
            token = uuid.uuid4().hex
            with lock:
                tokens.add(token)
            return self.answer(200, {'access_token': token, 'expires_in': 3600, 'token_type': 'Bearer'})
        auth = self.headers.get('Authorization', '')
        with lock:
            known = auth.startswith('Bearer ') and auth[len('Bearer '):] in tokens
        if not known:
            return self.answer(401, {'error': 'invalid_token'})
        if path == '/PayAPI/PayrRecord/SavePayrRecord':
            try:
                record = json.loads(form.get('Data', ''))
            except ValueError as e:
                return self.reply(False, 'Data is not JSON: ' + str(e))
            with lock:
                records.append(record)
            return self.reply(True, 'saved')
        if path == '/PayAPI/PayrRecord/GetPayrRecord':
            key = (form.get('ErpCpnID'), form.get('Area'), form.get('PayID'))
            with lock:
                found = [r for r in records if (r.get('ERPCpnId'), r.get('Area'), r.get('PayID')) == key]
            return self.reply(True, '' if found else 'not found', found[-1] if found else None)
        self.answer(404, {'error': 'no handler for ' + path})


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
