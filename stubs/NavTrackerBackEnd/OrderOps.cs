// Stand-in for the NavTracker back end: products and orders. The seed's product catalogue with prices
// and coverage; products along routes, in areas, from basket or CSV files; quotations summed from the
// prices; orders with modification while pending, approval, PO, delivery and reports; shipments; the ENC
// portfolio with each licence's expiry and state; subscription services.
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class OrderOps
{
    const double DefaultCorridorNm = 5;

    public static void Map(WebApplication app)
    {
        app.Op("GetCountries", c => Store.Copy(c.Db.Data["countries"]) ?? new JsonArray());

        app.Op("GetProductCategoriesAvailableForOrdering", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return new JsonObject { ["availableGroups"] = new JsonArray(c.Db.All("catalogue").Where(g => Orderable(v, g)).Select(g => (JsonNode)new JsonObject
            {
                ["groupCode"] = (string)g["groupCode"], ["attributes"] = new JsonObject { ["Name"] = (string)g["name"] },
                ["types"] = new JsonArray(g["types"]!.AsArray().Where(t => Orderable(v, g, t!.AsObject()))
                    .Select(t => (JsonNode)new JsonObject { ["typeCode"] = (string)t!["typeCode"], ["attributes"] = new JsonObject { ["Name"] = (string)t["name"] } }).ToArray()),
            }).ToArray()) };
        });

        app.Op("GetQuotationToolInformation", c => new JsonObject
        {
            ["databases"] = new JsonArray(c.Db.All("catalogue").Where(g => (string)g["groupCode"] == "ENC").SelectMany(g => g["types"]!.AsArray()).Select(t => (JsonNode)(string)t!["typeCode"]).ToArray()),
            ["currencies"] = new JsonArray(c.Db.Data["exchangeRates"]!.AsObject().Select(r => (JsonNode)r.Key).ToArray()),
            ["licensingPeriods"] = new JsonArray(CatalogFile.LicensingPeriods.Select(m => (JsonNode)m).ToArray()),
        });

        app.Op("GetProducts", c =>
        {
            var vessel = c.IntN("vesselId") is { } id ? c.Db.Vessel(c, id) : null;
            var request = c.Body?["request"] as JsonObject ?? throw Fail.Bad("The products request is required.");
            var currency = Find(request, "wishedCurrency")?.GetValue<string>() ?? "USD";
            var defaultMonths = (int?)Find(request, "defaultLicensingPeriod") ?? 12;
            var lines = new List<Line>();
            JsonArray routes = null;
            if (Find(request, "routeIds") is JsonArray routeIds)
            {
                foreach (var routeId in routeIds.Select(r => (int)r))
                {
                    var route = RouteOps.Route(c, routeId);
                    vessel ??= c.Db.Vessel(c, (int)route["vesselId"]);
                    var licensing = route["licensing"];
                    var corridor = (double?)request["corridorWidth"] ?? (double?)licensing?["corridorWidth"] ?? DefaultCorridorNm;
                    var excluded = Codes(licensing?["excludedProducts"]);
                    lines.AddRange(Along(c.Db, Waypoints(route), corridor).Select(p => new Line(p, defaultMonths, 1, routeId) { Excluded = excluded.Contains((string)p["productCode"]) }));
                    lines.AddRange(Codes(licensing?["additionalProducts"]).Select(code => new Line(Product(c.Db, code), defaultMonths, 1, routeId) { Additional = true }));
                }
            }
            else if (RequestFiles(request).ToList() is { Count: > 0 } files)
            {
                var corridor = (double?)Find(request, "corridorWidth") ?? DefaultCorridorNm;
                if (files.Any(f => f.Name.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) || Find(request, "fileInformation") != null))
                    lines.AddRange(files.SelectMany(f => Basket(c.Db, f.Text, defaultMonths)));
                else
                {
                    routes = new JsonArray();
                    foreach (var (file, i) in files.Select((f, i) => (f, i)))
                    {
                        var route = new JsonObject { ["id"] = -(i + 1), ["name"] = Path.GetFileNameWithoutExtension(file.Name), ["waypoints"] = RouteFile(file) };
                        routes.Add(RouteOps.Full(route));
                        lines.AddRange(Along(c.Db, Waypoints(route), corridor).Select(p => new Line(p, defaultMonths, 1, -(i + 1))));
                    }
                }
            }
            else if (Find(request, "polygons") is JsonArray polygons)
            {
                var groups = (Find(request, "groupsInfo") ?? Find(request, "groups")) is JsonArray g ? g.Select(x => (string)x!["groupCode"]).ToHashSet() : null;
                lines.AddRange(polygons.Select(p => Bounds((string)p)).SelectMany(b => Catalogue(c.Db).Where(x => groups == null || groups.Contains((string)x.Group["groupCode"]))
                    .Where(x => x.Product["bbox"] is JsonArray box && (double)box[0] <= b.North && (double)box[2] >= b.South && (double)box[1] <= b.East && (double)box[3] >= b.West)
                    .Select(x => new Line(x.Product, defaultMonths, 1, null))));
            }
            else if (Keys(request).ToList() is { Count: > 0 } keys)
                lines.AddRange(keys.Select(k => new Line(Product(c.Db, (string)k["productCode"]), Months(k, defaultMonths), Quantity(k), null)));
            else if ((Find(request, "basketContent") ?? Find(request, "content") ?? Find(request, "basket")) is JsonValue basket)
                lines.AddRange(Basket(c.Db, basket.GetValue<string>(), defaultMonths));
            else throw Fail.Bad("The products request names no routes, areas, products or files.");
            lines = lines.GroupBy(l => (string)l.Product["productCode"]).Select(g => g.Aggregate((a, b) => a with { Routes = a.Routes.Union(b.Routes).ToList(), Excluded = a.Excluded && b.Excluded })).ToList();
            return Result(c, vessel, lines, currency, routes);
        }, body: true);

        app.Op("GetQuotationReport", c =>
        {
            var request = c.Body?["request"] as JsonObject ?? throw Fail.Bad("The report request is required.");
            var currency = Find(request, "wishedCurrency")?.GetValue<string>() ?? "USD";
            var defaultMonths = (int?)Find(request, "defaultLicensingPeriod") ?? 12;
            var lines = ((Find(request, "groupsInfo") ?? Find(request, "groups")) as JsonArray ?? [])
                .SelectMany(g => g!["types"]?.AsArray() ?? []).SelectMany(t => t!["products"]?.AsArray() ?? [])
                .Select(p => new Line(Product(c.Db, (string)p!["productCode"]), Months(p.AsObject(), defaultMonths), Quantity(p.AsObject()), null)).ToList();
            return new FileReply(Quotation(c.Db, lines, currency), "application/pdf", "Quotation.pdf");
        }, body: true);

        app.Op("GetRouteLicensingData", c =>
        {
            var route = RouteOps.Route(c, c.Int("routeId"));
            var licensing = route["licensing"];
            var corridor = (double?)licensing?["corridorWidth"] ?? DefaultCorridorNm;
            var vessel = c.Db.Vessel(c, c.Int("vesselId"));
            var excluded = Codes(licensing?["excludedProducts"]);
            var lines = Along(c.Db, Waypoints(route), corridor).Select(p => new Line(p, 12, 1, (int)route["id"]) { Excluded = excluded.Contains((string)p["productCode"]) })
                .Concat(Codes(licensing?["additionalProducts"]).Select(code => new Line(Product(c.Db, code), 12, 1, (int)route["id"]) { Additional = true })).ToList();
            return new JsonObject
            {
                ["routeId"] = (int)route["id"], ["corridorWidth"] = corridor, ["groupInfo"] = Groups(c.Db, vessel, lines, "USD"),
                ["excludedProducts"] = Store.Copy(licensing?["excludedProducts"]) ?? new JsonArray(), ["additionalProducts"] = Store.Copy(licensing?["additionalProducts"]) ?? new JsonArray(),
            };
        });
        app.Op("SetRouteLicensingData", c =>
        {
            var route = RouteOps.Route(c, c.Int("routeId"));
            var corridor = (double?)c.Body?["corridorWidth"] ?? DefaultCorridorNm;
            if (corridor is <= 0 or > 100) throw Fail.Bad("The corridor width must be between 0 and 100 NM.");
            foreach (var code in Codes(c.Body?["additionalProducts"]).Concat(Codes(c.Body?["excludedProducts"]))) Product(c.Db, code);
            route["licensing"] = new JsonObject
            {
                ["corridorWidth"] = corridor, ["excludedProducts"] = Store.Copy(c.Body?["excludedProducts"]) ?? new JsonArray(), ["additionalProducts"] = Store.Copy(c.Body?["additionalProducts"]) ?? new JsonArray(),
            };
            return null;
        }, body: true);

        // ---- orders ----
        app.Op("RegisterOrder", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var permissions = c.Db.PermissionsOnVessel(c.User, v);
            if (!permissions.Contains("CanOrderProducts")) return new JsonObject { ["status"] = "NotPermitted", ["modificationResult"] = "NotSet", ["message"] = "You may not order products for this vessel." };
            // A product that the vessel holds and that is not expiring is not ordered.
            var lines = Keys(c.Body?.AsObject() ?? []).Select(k => new { productCode = (string)k["productCode"], months = Months(k, 12), quantity = Quantity(k) }).Where(l => !Held(c.Db, v, l.productCode)).ToList();
            if (lines.Count == 0) return new JsonObject { ["status"] = "InvalidRequest", ["modificationResult"] = "NotSet", ["message"] = "The order holds no products." };
            foreach (var l in lines) Product(c.Db, l.productCode);
            // An order being modified (orderId) is saved as that order while it waits for approval.
            var order = c.Body["orderId"] is { } modified ? c.Db.FindOrNull("orders", (int)modified) : null;
            if (c.Body["orderId"] != null && (order == null || (int)order["vesselId"] != (int)v["id"] || (string)order["state"] != "Pending"))
                return new JsonObject { ["status"] = "InvalidRequest", ["modificationResult"] = "NotSet", ["message"] = $"Order {c.Body["orderId"]} of this vessel is not pending approval, so it can't be modified." };
            order ??= c.Db.Add("orders", new JsonObject
            {
                ["vesselId"] = (int)v["id"], ["userId"] = c.UserId, ["creationDate"] = Store.Iso(DateTime.UtcNow), ["state"] = "Pending",
                ["po"] = (string)Find(c.Body.AsObject(), "po"),
            });
            (order["information"], order["lines"]) = (c.Body.DeepClone(), new JsonArray(lines.Select(l => (JsonNode)JsonSerializerNode(l)).ToArray()));
            var result = new JsonObject { ["orderId"] = (int)order["id"] };
            if (permissions.Contains("CanApproveSSA"))
            {
                (result["status"], result["modificationResult"]) = ("Succeeded", Approve(c.Db, c.User, order));
            }
            else
            {
                (result["status"], result["modificationResult"]) = ("SentForConfirmation", "NotSet");
                if (c.Body["orderId"] == null) NotificationOps.OrderEvent(c.Db, order, 48);
            }
            return result;
        }, body: true);
        app.Op("GetOrdersInformationForVessel", c =>
        {
            var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
            return c.Db.All("orders").Where(o => (int)o["vesselId"] == vesselId).Select(o => Short(c, o)).ToList();
        });
        app.Op("GetOrderFullInformation", c =>
        {
            var order = Order(c);
            var full = order["information"]?.DeepClone().AsObject() ?? new JsonObject();
            foreach (var (name, value) in Short(c, order)) full[name] = value?.DeepClone();
            full["po"] = (string)order["po"];
            full["routes"] = new JsonArray((order["information"]?["routeIds"]?.AsArray() ?? []).Select(r => c.Db.FindOrNull("routes", (int)r)).Where(r => r != null).Select(r => (JsonNode)RouteOps.Full(r)).ToArray());
            // The products by group and type, each with the period and quantity ordered.
            var lines = order["lines"]!.AsArray().Select(l => new Line(Product(c.Db, (string)l!["productCode"]), (int)l["months"], (int)l["quantity"], null)).ToList();
            var items = Groups(c.Db, c.Db.Find("vessels", (int)order["vesselId"]), lines, "USD");
            foreach (var attributes in items.SelectMany(g => g!["types"]!.AsArray()).SelectMany(t => t!["products"]!.AsArray()).Select(p => p!["attributes"]!))
                (attributes["OrderingPeriodInMonth"], attributes["OrderingQuantity"]) = (attributes["LicensingPeriod"]!.DeepClone(), attributes["Quantity"]!.DeepClone());
            full["items"] = items;
            full["deliveryInformation"] = Delivery(c.Db, order);
            return full;
        });
        app.Op("UpdateOrderState", c =>
        {
            var order = Order(c);
            var v = c.Db.Find("vessels", (int)order["vesselId"]);
            if (!c.Db.PermissionsOnVessel(c.User, v).Contains("CanApproveSSA")) return new JsonObject { ["status"] = "NotPermitted", ["modificationResult"] = "NotSet" };
            if ((string)order["state"] != "Pending") return new JsonObject { ["status"] = "InvalidRequest", ["modificationResult"] = "NotSet" };
            switch ((string)c.Body?["orderStatus"])
            {
                case "Approved": return new JsonObject { ["status"] = "Succeeded", ["modificationResult"] = Approve(c.Db, c.User, order) };
                case "Rejected":
                    (order["state"], order["approverUserId"], order["processedDate"]) = ("Rejected", c.UserId, Store.Iso(DateTime.UtcNow));
                    NotificationOps.OrderEvent(c.Db, order, 0);
                    return new JsonObject { ["status"] = "Succeeded", ["modificationResult"] = "NotSet" };
                default: throw Fail.Bad("The order status must be Approved or Rejected.");
            }
        }, body: true);
        app.Op("UpdateVesselOrderPo", c => { Order(c)["po"] = (string)c.Body; return null; }, body: true);
        app.Op("GetApproversForOrder", c =>
        {
            var order = Order(c);
            var v = c.Db.Find("vessels", (int)order["vesselId"]);
            return c.Db.All("users").Where(u => (int)u["id"] != (int)order["userId"] && c.Db.PermissionsOnVessel(u, v).Contains("CanApproveSSA"))
                .Select(u => Store.Pick(u, "id", "eMail", "fullName", "customerId")).ToList();
        });
        app.Op("GetVesselOrderReport", c => new FileReply(OrderReport(c.Db, Order(c)), "application/pdf", "Order.pdf"));
        app.Op("SendOrderReportsToVesselMail", c =>
        {
            var order = Order(c);
            var v = c.Db.Find("vessels", (int)order["vesselId"]);
            AccountOps.Mail(c.Db, (string)v["email"] ?? throw Fail.Bad("The vessel has no e-mail address."), $"Order {order["id"]}", Encoding.Latin1.GetString(OrderReport(c.Db, order)));
            return null;
        });

        app.Op("GetVesselShipments", c => (Shipments(c)).Select(s => new JsonObject
        {
            ["id"] = (int)s["id"], ["sent"] = (string)s["sent"], ["carrier"] = (string)s["carrier"], ["trackingLink"] = (string)s["trackingLink"], ["canMarkOnBoard"] = (bool?)s["onBoard"] != true,
            ["items"] = new JsonArray(s["items"]!.AsArray().Select(i => { var r = i!.DeepClone().AsObject(); r["shipmentId"] = (int)s["id"]; return (JsonNode)r; }).ToArray()),
        }).ToList());
        app.Op("UpdateShipmentState", c =>
        {
            var id = c.Int("shipmentId");
            var shipment = Shipments(c).FirstOrDefault(s => (int)s["id"] == id) ?? throw Fail.NotFound($"shipment {id}");
            if ((bool?)c.Body?["flags"]?["on_board"] == true)
            {
                shipment["onBoard"] = true;
                var v = c.Db.Vessel(c, c.Int("vesselId"));
                var names = shipment["items"]!.AsArray().Select(i => (string)i!["name"]).ToHashSet();
                foreach (var item in (v["paperPortfolio"]?.AsArray() ?? []).Where(p => names.Contains((string)p!["productId"])))
                    (item!["status"], item["onBoardTime"]) = (3, Store.Iso(DateTime.UtcNow));
            }
            return null;
        }, body: true);

        // ---- ENC portfolio and subscription services ----
        app.Op("GetVesselPortfolio", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var portfolio = Portfolio(c.Db, v);
            var groups = Groups(c.Db, v, portfolio.Select(p => new Line(p.Product, 12, 1, null)).ToList(), "USD");
            // Each licence under the names of the program's PortfolioProductInfo: a time-limited one (not
            // paper, not PAYS) can be renewed, expired or not.
            foreach (var product in groups.SelectMany(g => g!["types"]!.AsArray()).SelectMany(t => t!["products"]!.AsArray()))
            {
                var owned = portfolio.First(p => (string)p.Product["productCode"] == (string)product!["productCode"]);
                var attributes = new JsonObject();
                product!["attributes"] = attributes;
                (attributes["ExpiryDate"], attributes["IsExpired"], attributes["IsPays"]) = (owned.Expiry, !owned.Valid, owned.Pays);
                attributes["IsRenewable"] = owned.Expiry != null && !owned.Pays;
                attributes["Status"] = new JsonObject { [owned.Valid ? "Valid" : "Expired"] = 1 };
            }
            return groups;
        });
        app.Op("GetVesselPortfolioReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var (valid, cancelled) = (c.Bool("isIncludeValid") ?? true, c.Bool("isIncludeCancelled") ?? true);
            var groups = (c.Body as JsonArray)?.Select(g => (string)g!["groupCode"]).ToHashSet();
            var rows = Portfolio(c.Db, v).Where(p => groups == null || groups.Contains(p.GroupCode))
                .Where(p => (bool?)p.Product["cancelled"] == true ? cancelled : valid).Select(p => $"{p.Product["productCode"]}  {p.Product["title"]}  {((bool?)p.Product["cancelled"] == true ? "cancelled" : p.Valid ? "valid" : "expired")} {p.Expiry}").ToList();
            return new FileReply(Files.Pdf($"Portfolio of {v["name"]}", rows), "application/pdf");
        }, body: true);
        app.Op("GetVesselLicensedEncReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            return new FileReply(Files.Xlsx("Licensed ENCs", new[] { new object[] { "Cell", "Title", "Type", "Expiry" } }
                .Concat(Portfolio(c.Db, v).Where(p => p.GroupCode == "ENC").Select(p => new object[] { (string)p.Product["productCode"], (string)p.Product["title"], p.TypeCode, p.Expiry ?? "" }))),
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        });
        app.Op("GetVesselEncUsageReport", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var to = c.DateOr("to", DateTime.UtcNow);
            var track = FleetOps.Track(c.Db, v, c.DateOr("from", to.AddDays(-30)), to);
            var used = Catalogue(c.Db).Where(x => x.Product["bbox"] is JsonArray b && track.Any(p => Inside(b, (double)p!["latitude"], (double)p["longitude"], 0)))
                .Select(x => new object[] { (string)x.Product["productCode"], (string)x.Product["title"], track.Count(p => Inside((JsonArray)x.Product["bbox"], (double)p!["latitude"], (double)p["longitude"], 0)) });
            return new FileReply(Files.Xlsx("ENC usage", new[] { new object[] { "Cell", "Title", "Positions in cell" } }.Concat(used)), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        });
        app.Op("GetAvailableProductSubscriptionServicesByVessel", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var has = v["subscriptions"]?.AsArray().Any(s => (string)s == "ProductSubscriptionServices") == true;
            return has ? c.Db.All("productSubscriptionServices").Select(s => s.DeepClone()).ToList() : [];
        });
        app.Op("GetVesselProductSubscriptionServiceFullInfo", c =>
        {
            var (v, service) = Service(c);
            var r = service.DeepClone().AsObject();
            var subscribed = SubscribedProducts(c.Db, v, service);
            r["groupsInfo"] = Groups(c.Db, v, Catalogue(c.Db).Where(x => x.Group["groupCode"]?.ToString() == "ENC")
                .Select(x => new Line(x.Product, 12, 1, null) { Subscribed = subscribed.Contains((string)x.Product["productCode"]) }).ToList(), "USD");
            r["isSubscriptionReportAvailable"] = true;
            return r;
        });
        app.Op("GetVesselProductSubscriptionReport", c =>
        {
            var (v, service) = Service(c);
            var (active, passive) = (c.Bool("isIncludeActiveItems") ?? true, c.Bool("isIncludePassiveItems") ?? true);
            var subscribed = SubscribedProducts(c.Db, v, service);
            var rows = Catalogue(c.Db).Where(x => x.Group["groupCode"]?.ToString() == "ENC")
                .Where(x => subscribed.Contains((string)x.Product["productCode"]) ? active : passive)
                .Select(x => $"{x.Product["productCode"]}  {x.Product["title"]}  {(subscribed.Contains((string)x.Product["productCode"]) ? "active" : "passive")}").ToList();
            return new FileReply(Files.Pdf($"{service["name"]} for {v["name"]}", rows), "application/pdf");
        });
    }

    // ---- catalogue ----
    record CatalogueItem(JsonObject Group, JsonObject Type, JsonObject Product);

    /// <summary>A product in an answer: its months and quantity, the routes it lies on, and its state there.</summary>
    record Line(JsonObject Product, int Months, int Quantity, int? Route)
    {
        public List<int> Routes { get; init; } = Route is { } r ? [r] : [];
        public bool Excluded { get; init; }
        public bool Additional { get; init; }
        public bool? Subscribed { get; init; }
    }

    static IEnumerable<CatalogueItem> Catalogue(Store db) =>
        db.All("catalogue").SelectMany(g => g["types"]!.AsArray().SelectMany(t => t!["products"]!.AsArray().Select(p => new CatalogueItem(g, t.AsObject(), p!.AsObject()))));

    static JsonObject Product(Store db, string code) =>
        Catalogue(db).FirstOrDefault(x => (string)x.Product["productCode"] == code)?.Product ?? throw Fail.Bad($"Unknown product {code}.");

    static CatalogueItem Item(Store db, JsonObject product) => Catalogue(db).First(x => x.Product == product);

    static bool Orderable(JsonObject v, JsonObject group, JsonObject type = null)
    {
        if ((string)group["groupCode"] != "ENC") return true;
        var database = v["subscriptions"]?.AsArray().Select(s => (string)s).FirstOrDefault(s => s.StartsWith("EncDatabase-"))?["EncDatabase-".Length..];
        return database is not (null or "NoENC") && (type == null || string.Equals(database, (string)type["typeCode"], StringComparison.OrdinalIgnoreCase));
    }

    static double Rate(Store db, string currency) => (double?)db.Data["exchangeRates"]?[currency] ?? throw Fail.Bad($"Unknown currency {currency}.");

    static List<(JsonObject Product, string GroupCode, string TypeCode, string Expiry, bool Valid, bool Pays)> Portfolio(Store db, JsonObject v) =>
        (v["portfolio"]?.AsArray() ?? []).Select(p =>
        {
            var x = Item(db, Product(db, (string)p!["productCode"]));
            var expiry = (string)p["expiry"];
            return (x.Product, (string)x.Group["groupCode"], (string)x.Type["typeCode"], expiry, expiry == null || Store.ParseDate(expiry) > DateTime.UtcNow, (bool?)p["pays"] == true);
        }).ToList();

    /// <summary>Whether a valid licence runs out within 30 days: the quotation marks it Expiring.</summary>
    static bool Expiring(string expiry, bool valid) => expiry != null && valid && Store.ParseDate(expiry) < DateTime.UtcNow.AddDays(30);

    /// <summary>Whether the vessel holds the product with a valid licence that is not expiring (what the quotation marks
    /// Licensed and not Expiring): an order neither charges nor extends it.</summary>
    static bool Held(Store db, JsonObject v, string code) => Portfolio(db, v).Any(p => (string)p.Product["productCode"] == code && p.Valid && !Expiring(p.Expiry, p.Valid));

    static JsonObject Group(JsonObject group, IEnumerable<(JsonObject Type, List<JsonObject> Products)> types) => new()
    {
        ["groupCode"] = (string)group["groupCode"], ["attributes"] = new JsonObject { ["Name"] = (string)group["name"] },
        ["types"] = new JsonArray(types.Select(t => (JsonNode)new JsonObject
        {
            ["typeCode"] = (string)t.Type["typeCode"], ["attributes"] = new JsonObject { ["Name"] = (string)t.Type["name"] },
            ["products"] = new JsonArray(t.Products.Select(p => (JsonNode)p).ToArray()),
        }).ToArray()),
    };

    /// <summary>The lines as catalogue groups, each product with its price and its state on the vessel.</summary>
    static JsonArray Groups(Store db, JsonObject vessel, List<Line> lines, string currency)
    {
        var portfolio = vessel == null ? [] : Portfolio(db, vessel);
        var rate = Rate(db, currency);
        return new JsonArray(lines.GroupBy(l => Item(db, l.Product).Group).Select(g => (JsonNode)Group(g.Key, g.GroupBy(l => Item(db, l.Product).Type).Select(t => (t.Key, t.Select(l =>
        {
            var owned = portfolio.FirstOrDefault(p => p.Product == l.Product);
            var attributes = new JsonObject
            {
                // The price of each licensing period offered, so that the period can be changed in the cart.
                ["Price"] = new JsonObject(CatalogFile.LicensingPeriods.Append(l.Months).Distinct().Select(m => KeyValuePair.Create(m.ToString(CultureInfo.InvariantCulture), (JsonNode)Math.Round(CatalogFile.Price(l.Product, m) * rate, 2)))),
                ["Quantity"] = l.Quantity, ["LicensingPeriod"] = l.Months, ["Title"] = (string)l.Product["title"],
                ["IsInPortfolio"] = owned.Product != null, ["Licensed"] = owned.Valid, ["Expiry"] = owned.Expiry,
                ["Expiring"] = Expiring(owned.Expiry, owned.Valid),
                ["Excluded"] = l.Excluded, ["IsAdditional"] = l.Additional,
            };
            if (l.Subscribed != null) attributes["IsSubscriptionActive"] = l.Subscribed;
            return new JsonObject { ["productCode"] = (string)l.Product["productCode"], ["editionDate"] = (string)l.Product["editionDate"], ["attributes"] = attributes };
        }).ToList())))).ToArray());
    }

    static JsonObject Result(Call c, JsonObject vessel, List<Line> lines, string currency, JsonArray routes)
    {
        var r = new JsonObject
        {
            ["groups"] = Groups(c.Db, vessel, lines, currency), ["currency"] = currency,
            ["report"] = Convert.ToBase64String(Quotation(c.Db, lines.Where(l => !l.Excluded).ToList(), currency)),
        };
        if (routes != null) r["additionalInfo"] = routes;
        return r;
    }

    /// <summary>The quotation as a PDF: each line with its price, and the total.</summary>
    static byte[] Quotation(Store db, List<Line> lines, string currency)
    {
        var rate = Rate(db, currency);
        var rows = lines.Select(l => (Text: $"{l.Product["productCode"]}  {l.Product["title"]}  {l.Months} months x {l.Quantity}", Amount: Math.Round(CatalogFile.Price(l.Product, l.Months) * l.Quantity * rate, 2))).ToList();
        return Files.Pdf("Quotation", rows.Select(r => $"{r.Text}  {r.Amount.ToString("0.00", CultureInfo.InvariantCulture)} {currency}")
            .Append($"Total {rows.Sum(r => r.Amount).ToString("0.00", CultureInfo.InvariantCulture)} {currency}").ToList());
    }

    // ---- request reading: the request types are the program's, so their parts are found by name ----
    static JsonNode Find(JsonNode node, string name) => node switch
    {
        JsonObject o => o.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value ?? o.Select(p => Find(p.Value, name)).FirstOrDefault(n => n != null),
        JsonArray a => a.Select(n => Find(n, name)).FirstOrDefault(n => n != null),
        _ => null,
    };

    /// <summary>Every object that names a product code, at any depth.</summary>
    static IEnumerable<JsonObject> Keys(JsonNode node) => node switch
    {
        JsonObject o when o["productCode"] != null => [o],
        JsonObject o => o.SelectMany(p => Keys(p.Value)),
        JsonArray a => a.SelectMany(Keys),
        _ => [],
    };

    /// <summary>The months of a product in a request; a quotation's product names them as the key of its one price.</summary>
    static int Months(JsonObject k, int fallback) =>
        (int?)k["attributes"]?["OrderingPeriodInMonth"] ?? (int?)k["attributes"]?["LicensingPeriod"] ?? (int?)k["licensePeriod"] ?? (int?)k["months"]
        ?? (k["attributes"]?["Price"] is JsonObject { Count: 1 } price ? int.Parse(price.Single().Key, CultureInfo.InvariantCulture) : fallback);
    static int Quantity(JsonObject k) => (int?)k["attributes"]?["OrderingQuantity"] ?? (int?)k["attributes"]?["Quantity"] ?? (int?)k["quantity"] ?? 1;

    static HashSet<string> Codes(JsonNode keys) => (keys as JsonArray ?? []).Select(k => (string)k!["productCode"]).ToHashSet();

    /// <summary>Files in the request: objects with a name and base64 content.</summary>
    static IEnumerable<(string Name, string Text)> RequestFiles(JsonNode node) => node switch
    {
        JsonObject o when o["name"] is JsonValue n && o["content"] is JsonValue content => [((string)n, Text((string)content))],
        JsonObject o => o.SelectMany(p => RequestFiles(p.Value)),
        JsonArray a => a.SelectMany(RequestFiles),
        _ => [],
    };

    /// <summary>The text of a file sent as base64, or the text itself.</summary>
    static string Text(string s)
    {
        var bytes = new byte[s.Length];
        return Convert.TryFromBase64String(s, bytes, out var n) ? Encoding.UTF8.GetString(bytes, 0, n) : s;
    }

    /// <summary>A basket or CSV file: the program's basket (JSON groups of types of products, each product
    /// with its Code), or one product a line, optionally with months and quantity (code;months;quantity).</summary>
    static IEnumerable<Line> Basket(Store db, string text, int defaultMonths) => text.TrimStart().StartsWith('[')
        ? JsonNode.Parse(text)!.AsArray().SelectMany(g => g!["Types"]!.AsArray()).SelectMany(t => t!["Products"]!.AsArray())
            .Select(p => new Line(Product(db, (string)p!["Code"]), defaultMonths, 1, null))
        : text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(l => l.Split(';', ',', '\t'))
            .Where(f => f[0].Length > 0 && Catalogue(db).Any(x => (string)x.Product["productCode"] == f[0].Trim()))
            .Select(f => new Line(Product(db, f[0].Trim()), f.Length > 1 && int.TryParse(f[1], out var m) ? m : defaultMonths, f.Length > 2 && int.TryParse(f[2], out var q) ? q : 1, null));

    static JsonArray RouteFile((string Name, string Text) file)
    {
        var json = JsonNode.Parse(file.Text)!;
        return new JsonArray(json["routes"]![0]!["waypoints"]!.AsArray().Select(w => (JsonNode)new JsonObject { ["name"] = (string)w!["name"], ["latitude"] = (double)w["latitude"], ["longitude"] = (double)w["longitude"] }).ToArray());
    }

    static List<(double Lat, double Lon)> Waypoints(JsonObject route) => route["waypoints"]!.AsArray().Select(w => ((double)w!["latitude"], (double)w["longitude"])).ToList();

    /// <summary>The products whose coverage comes within the corridor of the route's legs.</summary>
    static IEnumerable<JsonObject> Along(Store db, List<(double Lat, double Lon)> waypoints, double corridorNm)
    {
        var samples = waypoints.Zip(waypoints.Skip(1)).SelectMany(leg =>
        {
            var n = Math.Max(1, (int)(Voyage.DistanceNm(leg.First.Lat, leg.First.Lon, leg.Second.Lat, leg.Second.Lon) / 2));
            return Enumerable.Range(0, n + 1).Select(i => (leg.First.Lat + (leg.Second.Lat - leg.First.Lat) * i / n, leg.First.Lon + (leg.Second.Lon - leg.First.Lon) * i / n));
        }).ToList();
        return Catalogue(db).Where(x => x.Product["bbox"] is JsonArray b && samples.Any(s => Inside(b, s.Item1, s.Item2, corridorNm))).Select(x => x.Product);
    }

    static bool Inside(JsonArray box, double lat, double lon, double marginNm)
    {
        var dLat = marginNm / 60;
        var dLon = dLat / Math.Max(0.1, Math.Cos(lat * Math.PI / 180));
        return lat >= (double)box[0] - dLat && lat <= (double)box[2] + dLat && lon >= (double)box[1] - dLon && lon <= (double)box[3] + dLon;
    }

    /// <summary>The bounding box of a WKT polygon, alone or in a collection ("GEOMETRYCOLLECTION (POLYGON ((lon lat, ...)))").</summary>
    static (double South, double West, double North, double East) Bounds(string wkt)
    {
        var numbers = wkt[(wkt.LastIndexOf('(') + 1)..].Replace(")", " ").Split(',')
            .Select(p => p.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray()).ToList();
        if (numbers.Count < 3 || numbers.Any(n => n.Length < 2)) throw Fail.Bad($"Not a polygon: {wkt}");
        return (numbers.Min(n => n[1]), numbers.Min(n => n[0]), numbers.Max(n => n[1]), numbers.Max(n => n[0]));
    }

    // ---- orders ----
    static JsonObject JsonSerializerNode(object o) => System.Text.Json.JsonSerializer.SerializeToNode(o)!.AsObject();

    static JsonObject Order(Call c)
    {
        var vesselId = (int)c.Db.Vessel(c, c.Int("vesselId"))["id"];
        var order = c.Db.Find("orders", c.Int("orderId"));
        return (int)order["vesselId"] == vesselId ? order : throw Fail.NotFound($"order {order["id"]} of vessel {vesselId}");
    }

    static JsonObject Short(Call c, JsonObject o)
    {
        var user = c.Db.FindOrNull("users", (int)o["userId"]);
        var approver = o["approverUserId"] is { } a ? c.Db.FindOrNull("users", (int)a) : null;
        var v = c.Db.Find("vessels", (int)o["vesselId"]);
        return new JsonObject
        {
            ["orderId"] = (int)o["id"], ["creationDate"] = (string)o["creationDate"], ["vesselId"] = (int)o["vesselId"], ["userId"] = (int)o["userId"],
            ["userName"] = (string)user?["fullName"], ["userEMail"] = (string)user?["eMail"], ["approverUserId"] = (int?)approver?["id"],
            ["approverUserName"] = (string)approver?["fullName"], ["approverUserEMail"] = (string)approver?["eMail"], ["processedDate"] = (string)o["processedDate"],
            ["canApprove"] = (string)o["state"] == "Pending" && c.Db.PermissionsOnVessel(c.User, v).Contains("CanApproveSSA"),
            ["status"] = (string)o["state"] switch { "Pending" => "Pending approval", var s => s },
        };
    }

    /// <summary>Approves the order: its products join the vessel's portfolio, and those the vessel holds by now leave the order; the result tells whether a NavBox takes them on board.</summary>
    static string Approve(Store db, JsonObject approver, JsonObject order)
    {
        (order["state"], order["approverUserId"], order["processedDate"]) = ("Approved", (int)approver["id"], Store.Iso(DateTime.UtcNow));
        var v = db.Find("vessels", (int)order["vesselId"]);
        var portfolio = v["portfolio"] as JsonArray ?? (JsonArray)(v["portfolio"] = new JsonArray());
        var lines = order["lines"]!.AsArray();
        foreach (var line in lines.ToList())
        {
            var code = (string)line!["productCode"];
            if (Held(db, v, code)) { lines.Remove(line); continue; }
            var entry = portfolio.FirstOrDefault(p => (string)p!["productCode"] == code);
            if (entry == null) portfolio.Add(entry = new JsonObject { ["productCode"] = code });
            if ((bool?)Product(db, code)["physical"] == true) { entry["expiry"] = null; continue; }
            var start = (string)entry["expiry"] is { } e && Store.ParseDate(e) > DateTime.UtcNow ? Store.ParseDate(e) : DateTime.UtcNow;
            entry["expiry"] = Store.Iso(start.AddMonths((int)line["months"]));
        }
        NotificationOps.OrderEvent(db, order, 0);
        return FleetOps.HasFeature(v, "NavBox") ? "SetAutoNavBox" : "Set";
    }

    /// <summary>Where the order's paper products go: the seed's delivery agent in the port the vessel was bound for when
    /// the order was made, with its arrival there; null for an order of licences alone or a port without an agent.</summary>
    static JsonObject Delivery(Store db, JsonObject order)
    {
        if (!order["lines"]!.AsArray().Any(l => (bool?)Product(db, (string)l!["productCode"])["physical"] == true)) return null;
        var v = db.Find("vessels", (int)order["vesselId"]);
        var created = Store.ParseDate((string)order["creationDate"]);
        var voyage = new Voyage(v["voyage"]!.AsObject());
        var at = voyage.At(created);
        var port = voyage.Destination(at.Outbound);
        var agent = db.All("deliveryAgents").FirstOrDefault(a => (string)a["port"] == port);
        if (agent == null) return null;
        var delivery = Store.Pick(agent, "address", "addressAttention", "zipCode", "email", "telephoneNumber");
        (delivery["city"], delivery["estimatedTimeOfArrival"]) = (port, Store.Iso(created.AddHours(at.HoursLeft)));
        delivery["country"] = new JsonObject { ["name"] = (string)db.All("ports").FirstOrDefault(p => (string)p["name"] == port)?["country"] };
        return delivery;
    }

    static byte[] OrderReport(Store db, JsonObject order)
    {
        var v = db.Find("vessels", (int)order["vesselId"]);
        var lines = order["lines"]!.AsArray().Select(l => (Code: (string)l!["productCode"], Months: (int)l["months"], Qty: (int)l["quantity"])).ToList();
        var amounts = lines.Select(l => CatalogFile.Price(Product(db, l.Code), l.Months) * l.Qty).ToList();
        return Files.Pdf($"Order {order["id"]} for {v["name"]}", new[] { $"Created {order["creationDate"]}, PO {order["po"]}, status {order["state"]}" }
            .Concat(lines.Select((l, i) => $"{l.Code}  {l.Months} months x {l.Qty}  {amounts[i].ToString("0.00", CultureInfo.InvariantCulture)} USD"))
            .Append($"Total {amounts.Sum().ToString("0.00", CultureInfo.InvariantCulture)} USD").ToList());
    }

    static IEnumerable<JsonObject> Shipments(Call c) => (c.Db.Vessel(c, c.Int("vesselId"))["shipments"]?.AsArray() ?? []).Select(s => s!.AsObject());

    static (JsonObject Vessel, JsonObject Service) Service(Call c)
    {
        var v = c.Db.Vessel(c, c.Int("vesselId"));
        var id = c.Int("subscriptionServiceId");
        return (v, c.Db.All("productSubscriptionServices").FirstOrDefault(s => (int)s["id"] == id) ?? throw Fail.NotFound($"subscription service {id}"));
    }

    /// <summary>AutoSupply covers the ENCs along the vessel's routes; NavTrace those along its last 30 days of track.</summary>
    static HashSet<string> SubscribedProducts(Store db, JsonObject v, JsonObject service) => ((int)service["id"] == 8
        ? db.All("routes").Where(r => (int)r["vesselId"] == (int)v["id"]).SelectMany(r => Along(db, Waypoints(r), DefaultCorridorNm))
        : Along(db, FleetOps.Track(db, v, DateTime.UtcNow.AddDays(-30), DateTime.UtcNow).Select(p => ((double)p!["latitude"], (double)p["longitude"])).ToList(), 0))
        .Select(p => (string)p["productCode"]).ToHashSet();
}
