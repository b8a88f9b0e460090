#!/usr/bin/env python3
"""Stand-in for Elasticsearch, for tests and the example on this machine (the real one can't be had here).

Only what LoggerHelper.writeToEs and the tests call, kept in memory:
  POST /{index}/_doc     stores the JSON body as a new document, answers 201 with its _id
  GET  /{index}/_search  lists the documents stored in the index
Usage: python3 stubs/elasticsearch.py PORT   (listens on 127.0.0.1)
"""
import json
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from threading import Lock

indices = {}
lock = Lock()


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def parts(self):
        return self.path.split('?')[0].strip('/').split('/')

    def do_POST(self):
        parts = self.parts()
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        if len(parts) != 2 or parts[1] != '_doc':
            return self.answer(404, {'error': 'no handler for ' + self.path})
        try:
            doc = json.loads(body)
        except ValueError as e:
            return self.answer(400, {'error': 'mapper_parsing_exception: ' + str(e)})
        doc_id = uuid.uuid4().hex
        with lock:
            indices.setdefault(parts[0], []).append((doc_id, doc))
        self.answer(201, {'_index': parts[0], '_id': doc_id, 'result': 'created'})

    def do_GET(self):
        parts = self.parts()
        if len(parts) != 2 or parts[1] != '_search':
            return self.answer(404, {'error': 'no handler for ' + self.path})
        with lock:
            if parts[0] not in indices:
                return self.answer(404, {'error': 'index_not_found_exception: ' + parts[0]})
            hits = [{'_index': parts[0], '_id': i, '_source': d} for i, d in indices[parts[0]]]
        self.answer(200, {'hits': {'total': {'value': len(hits)}, 'hits': hits}})


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
