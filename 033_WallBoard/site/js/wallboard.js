// Wallboard client: opens the board's web socket, asks for its queue and shows each pushed statistic.
(function () {
    var board = document.getElementById("board");
    var d = board.dataset;
    var times = { AverageWaitingTime: 1, TotalTalkTime: 1, LongestWaitTime: 1, AvTalkTime: 1 };

    function time(sec) {
        sec = Math.round(sec);
        var h = Math.floor(sec / 3600), m = Math.floor(sec % 3600 / 60), s = sec % 60;
        return (h ? h + " " + d.h + " " : "") + (h || m ? m + " " + d.m + " " : "") + s + " " + d.s;
    }

    function show(data) {
        for (var name in data) {
            var row = document.getElementById(name), p = data[name];
            if (!row || !p || p.Value === undefined) continue;
            row.style.display = p.IsVisible ? "" : "none";
            var cell = row.cells[1];
            cell.textContent = times[name] ? time(p.Value) : (name === "AbandonRate" ? p.Value.toFixed(1) + " %" : p.Value);
            cell.style.backgroundColor = p.Color || "";
        }
        document.getElementById("qname").textContent = data.Number + " " + data.Name;
    }

    function connect() {
        var ws = new WebSocket("ws://" + location.hostname + ":" + d.port + "/wallboard");
        ws.onopen = function () { ws.send(JSON.stringify({ key: "QueueID", value: d.queue })); };
        ws.onmessage = function (e) {
            var msg = JSON.parse(e.data);
            if (msg.key === "QueueDataUpdate") show(JSON.parse(msg.value));
            else if (msg.key === "QueueUpdate") {
                var q = JSON.parse(msg.value);
                document.getElementById("qname").textContent = q.Number + " " + q.Name;
            }
        };
        ws.onclose = function () { setTimeout(connect, 5000); };
    }
    connect();
})();
