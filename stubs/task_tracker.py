#!/usr/bin/env python3
"""Stand-in for the outside task trackers (Jira and Azure DevOps), which can't be had here.

It answers the two calls SyraLix's ExternalTaskTrackerProvider makes, from the tasks of a JSON file:
  GET <any prefix>/issue/{key}          -> Jira issue      {"key", "fields": {"summary"}}
  GET <any prefix>/wit/workitems/{id}   -> Azure work item {"id", "fields": {"System.Title"}, "_links": {"html": {"href"}}}
An unknown task answers 404; with "user" and "password" in the file, other Basic credentials answer 401.

Tasks file: {"user": "u", "password": "p", "jira": [{"key": "WEB-1", "summary": "..."}], "azure": [{"id": 7, "title": "..."}]}
Run: python3 stubs/task_tracker.py --port 5099 --tasks stubs/tasks.json
then set a project's tracker URL to http://127.0.0.1:5099/rest/api/latest/ (Jira) or http://127.0.0.1:5099/tfs/_apis/ (Azure DevOps).
"""
import argparse
import base64
import json
import re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


def make_handler(tasks):
    jira = {t["key"]: t for t in tasks.get("jira", [])}
    azure = {str(t["id"]): t for t in tasks.get("azure", [])}
    credentials = None
    if tasks.get("user"):
        credentials = "Basic " + base64.b64encode(f'{tasks["user"]}:{tasks.get("password", "")}'.encode()).decode()

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            if credentials and self.headers.get("Authorization") != credentials:
                return self.answer(401, {"message": "bad credentials"})
            path = self.path.split("?")[0]
            issue = re.search(r"/issue/([^/]+)$", path)
            item = re.search(r"/wit/workitems/([^/]+)$", path)
            if issue and issue.group(1) in jira:
                task = jira[issue.group(1)]
                return self.answer(200, {"key": task["key"], "fields": {"summary": task["summary"]}})
            if item and item.group(1) in azure:
                task = azure[item.group(1)]
                host = self.headers.get("Host", "127.0.0.1")
                link = f"http://{host}{path.split('/_apis')[0]}/_workitems/edit/{task['id']}"
                return self.answer(200, {"id": task["id"], "fields": {"System.Title": task["title"]}, "_links": {"html": {"href": link}}})
            return self.answer(404, {"message": "not found"})

        def answer(self, status, body):
            data = json.dumps(body, ensure_ascii=False).encode()
            self.send_response(status)
            self.send_header("Content-Type", "application/json; charset=utf-8")
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def log_message(self, fmt, *args):
            print(fmt % args, flush=True)

    return Handler


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=5099)
    parser.add_argument("--tasks", required=True)
    args = parser.parse_args()
    with open(args.tasks, encoding="utf-8") as f:
        tasks = json.load(f)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), make_handler(tasks))
    print(f"task tracker stand-in on http://127.0.0.1:{args.port}", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
