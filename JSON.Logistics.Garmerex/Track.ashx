<%@ WebHandler Class="JSON.Logistics.Garmerex.Track" %>
